using UnityEngine;

/// <summary>
/// The new player's tutorial: while it runs (GlobalControlVar.isNoviceGuide), the port and its
/// screens hand it the player's taps instead of acting on them.
/// </summary>
public class GNoviceGuide : MonoBehaviour {
	public static GNoviceGuide self;

	/// <summary>
	/// The tap handed over last: what was tapped, and on which.
	/// </summary>
	public string lastTap = string.Empty;

	public GNoviceGuide () {
		self = this;
	}

	public void onClickBuilding (string name) {
		lastTap = "building " + name;
	}

	public void onShowMenu () {
		lastTap = "menu";
	}

	public void OnClcikMenuOther () {
		lastTap = "menuOther";
	}

	public void OnClickButtonTask () {
		lastTap = "task";
	}

	public void OnClickMarketButton (string button) {
		lastTap = "market " + button;
	}

	public void OnClickCaptainPanel (string button) {
		lastTap = "captain " + button;
	}
}
