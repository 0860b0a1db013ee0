using UnityEngine;

/// <summary>
/// A short message over the screens that goes by itself after a while (NGUIPublic.toast).
/// </summary>
public class NToast : MonoBehaviour {
	public static NToast self;
	public UILabel LabelMsg;
	public float showTime = 2f;

	private float hideAt;

	public NToast () {
		self = this;
	}

	/// <summary>
	/// y: the height on the screen.
	/// </summary>
	public void show (string msg, float y) {
		NGUITools.SetActive (gameObject, true);
		LabelMsg.text = msg;
		transform.localPosition = new Vector3 (0, y, 0);
		hideAt = Time.time + showTime;
	}

	void Update () {
		if (Time.time >= hideAt) {
			NGUITools.SetActive (gameObject, false);
		}
	}
}
