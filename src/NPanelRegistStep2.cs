using UnityEngine;
using SeaGlobal;

/// <summary>
/// Registration, second step: the new player's icon, sex and country, each a group of checkboxes
/// whose value is the place of the checked one, counted from 1. OK registers the player with the
/// name of the first step.
/// </summary>
public class NPanelRegistStep2 : NGUISeaPanel {
	public static NPanelRegistStep2 self;
	public Transform Icons;
	public Transform Sexes;
	public Transform Countries;
	public GameObject ButtonOK;

	public NPanelRegistStep2 () {
		self = this;
	}

	/// <summary>
	/// Opens with the first choice of each group checked where none is.
	/// </summary>
	public override void showPanel () {
		base.showPanel ();
		foreach (Transform group in new[] { Icons, Sexes, Countries }) {
			if (value (group) == 0 && group.childCount > 0) {
				group.GetChild (0).GetComponent<UICheckbox> ().isChecked = true;
			}
		}
	}

	/// <summary>
	/// The place (from 1) of the checked box of a group; 0 when none is checked.
	/// </summary>
	static int value (Transform group) {
		for (int i = 0; i < group.childCount; i++) {
			UICheckbox box = group.GetChild (i).GetComponent<UICheckbox> ();
			if (box != null && box.isChecked) {
				return i + 1;
			}
		}
		return 0;
	}

	void OnClickButtonOK () {
		NHotWheel.show (GlobalMemoryVar._netTimeOutLimit);
		sea.net.Request.Register (NPanelRegistStep1.self.getUserNick (), value (Icons), value (Sexes), value (Countries));
	}
}
