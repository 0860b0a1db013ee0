using UnityEngine;
using SeaPublic;

/// <summary>
/// The board over a port building: its name and, while its queue works, the countdown to the
/// queue's end. It hangs under the building's HUD anchor, so it follows the building.
/// </summary>
public class BuildingBoard : MonoBehaviour {
	public UILabel LabelName;
	public UILabel LabelTime;

	// The file time the countdown ends at.
	private long finishTime;

	public static BuildingBoard instance () {
		return new GameObject ("BuildingBoard").AddComponent<BuildingBoard> ();
	}

	public void init (string name, Transform anchor) {
		transform.parent = anchor;
		transform.localPosition = Vector3.zero;
		refresh (name);
		setCooldown (0);
	}

	public void refresh (string name) {
		LabelName.text = name;
	}

	/// <summary>
	/// finishTime: the file time the building's work ends; one past shows no countdown.
	/// </summary>
	public void setCooldown (long finishTime) {
		this.finishTime = finishTime;
		Update ();
	}

	void Update () {
		long left = (finishTime - Utilities.GameNowTime ().ToFileTime ()) / 10000;
		if (LabelTime.gameObject.activeSelf != left > 0) {
			NGUITools.SetActive (LabelTime.gameObject, left > 0);
		}
		if (left > 0) {
			LabelTime.text = Utilities.convSecToTimeSimple (left);
		}
	}
}
