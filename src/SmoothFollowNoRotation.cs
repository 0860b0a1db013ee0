using UnityEngine;

/// <summary>
/// The battle camera follows BattleCfg.lookatTarget at a fixed offset, from the height of its near
/// or its far view.
/// </summary>
public class SmoothFollowNoRotation : MonoBehaviour {
	public Vector3 offset = new Vector3(0, 30, -30);
	public float nearHeight = 30, farHeight = 60;

	/// <summary>The view-angle button switches between the near and the far view.</summary>
	void OnClickViewAngle() {
		offset.y = offset.y == farHeight ? nearHeight : farHeight;
	}

	public void LateUpdate() {
		if (BattleCfg.self != null && BattleCfg.self.lookatTarget != null)
			transform.position = BattleCfg.self.lookatTarget.position + offset;
	}
}
