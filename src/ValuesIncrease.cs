using UnityEngine;

/// <summary>
/// Counts the label it sits on up from the number it shows to a new value, over duration seconds.
/// </summary>
public class ValuesIncrease : MonoBehaviour {
	public float duration = 1f;

	private long from;
	private long to;
	// Seconds played; below 0 while still.
	private float played = -1;

	public void play (string value) {
		long.TryParse (GetComponent<UILabel> ().text.Replace (",", string.Empty), out from);
		to = long.Parse (value);
		played = 0;
	}

	void Update () {
		if (played < 0) {
			return;
		}
		played += Time.deltaTime;
		float k = Mathf.Clamp01 (played / duration);
		GetComponent<UILabel> ().text = ((long)(from + (to - from) * (double)k)).ToString ();
		if (k >= 1) {
			played = -1;
		}
	}
}
