using UnityEngine;

/// <summary>
/// The battle camera follows BattleCfg.lookatTarget at a fixed offset.
/// </summary>
public class SmoothFollowNoRotation : MonoBehaviour {
	public Vector3 offset = new Vector3(0, 30, -30);

	public void LateUpdate() {
		if (BattleCfg.self != null && BattleCfg.self.lookatTarget != null)
			transform.position = BattleCfg.self.lookatTarget.position + offset;
	}
}
