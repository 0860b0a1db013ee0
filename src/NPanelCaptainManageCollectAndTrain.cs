using UnityEngine;

/// <summary>
/// Collects and trains captains (building 11): lists the player's captains; a captain opens its fleet.
/// </summary>
public class NPanelCaptainManageCollectAndTrain : NGUISeaPanel {
	public static NPanelCaptainManageCollectAndTrain self;

	public UIGrid grid;
	public GameObject prefIconCaptain;

	private int showType;

	public NPanelCaptainManageCollectAndTrain () {
		self = this;
	}

	/// <summary>
	/// The tab the screen opens on (1: collect).
	/// </summary>
	public void setShowType (int type) {
		showType = type;
	}

	public override void showPanel () {
		showWithEffect (true);
		resetList (grid, prefIconCaptain, CaptainsEntity.getAll (), typeof (NCaptainIcon), initCell);
	}

	private void initCell (GameObject go, object obj) {
		go.GetComponent<NCaptainIcon> ().init ((SubCaptain)obj, NCaptainIcon.ArrowDir.Middle, onClickCaptain);
	}

	private void onClickCaptain (object obj, UISprite bg) {
		NPanelCaptainManageMarine.self.setCaptain ((SubCaptain)obj);
		Main.showTopPanel (NPanelCaptainManageMarine.self);
	}
}
