using UnityEngine;

/// <summary>
/// Moves its object to a position over duration seconds (its localPosition, or its position in
/// the world), then calls back when given a callback.
/// </summary>
public class FTReposition : MonoBehaviour {
	public float duration = 0.3f;

	private Vector3 from;
	private Vector3 to;
	private bool isWorld;
	private ConfirmLogicDelegate onArrived;
	// Seconds moved; below 0 while still.
	private float moved = -1;

	public void repositionNow (Vector3 pos) {
		repositionNow (pos, null, false);
	}

	public void repositionNow (Vector3 pos, ConfirmLogicDelegate onArrived, bool isWorld) {
		this.isWorld = isWorld;
		this.onArrived = onArrived;
		from = isWorld ? transform.position : transform.localPosition;
		to = pos;
		moved = 0;
	}

	void Update () {
		if (moved < 0) {
			return;
		}
		moved += Time.deltaTime;
		float k = duration > 0 ? Mathf.Clamp01 (moved / duration) : 1;
		if (isWorld) {
			transform.position = from + (to - from) * k;
		} else {
			transform.localPosition = from + (to - from) * k;
		}
		if (k >= 1) {
			moved = -1;
			if (onArrived != null) {
				onArrived (this);
			}
		}
	}
}
