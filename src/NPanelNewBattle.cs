using UnityEngine;

/// <summary>
/// The battle screen: the mini map and the switch to the square view.
/// </summary>
public class NPanelNewBattle : NGUISeaPanel {
	public static NPanelNewBattle self;
	public GameObject PanelMiniMapContent;
	Fleet squareFleet;

	public NPanelNewBattle() {
		self = this;
	}

	public void chgSquare(Fleet f) {
		squareFleet = f;
	}

	public void returnNomal() {
		squareFleet = null;
	}
}
