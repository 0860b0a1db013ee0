using UnityEngine;

/// <summary>
/// The flickering guide arrow: set beside a target, pointing at it, it blinks every half second.
/// </summary>
public class NGuideArrowsFlicker : MonoBehaviour {
	// Where the arrow points from (1 up, 2 down, 3 left, 4 right of the target).
	public int direction;
	float blink;

	/// <summary>
	/// Puts the arrow at the target's place plus offset (in the target's parent's space).
	/// </summary>
	public void setPosForShow (Transform t, int dir, Vector3 offset) {
		direction = dir;
		transform.localPosition = t.localPosition + offset;
		transform.localEulerAngles = new Vector3 (0f, 0f, (dir - 1) * 90f);
	}

	void Update () {
		blink += Time.deltaTime;
		if (blink >= 0.5f) {
			blink = 0f;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget> (true)) {
				w.color.a = w.color.a > 0.5f ? 0.3f : 1f;
			}
		}
	}
}
