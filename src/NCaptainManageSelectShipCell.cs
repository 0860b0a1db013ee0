using UnityEngine;

/// <summary>
/// A ship type in the ship choice of a fleet slot: its icon and the ships of it free; a tap selects
/// it and hands it to the callback.
/// </summary>
public class NCaptainManageSelectShipCell : UIEventListener {
	public NShipIcon ShipIcon;
	public UILabel LabelNum;
	public UISprite SpriteSelectBg;

	private SubProductInfor ship;
	private ConfirmLogicDelegate onSelected;

	public void init (SubProductInfor ship, ConfirmLogicDelegate onSelected) {
		this.ship = ship;
		this.onSelected = onSelected;
		ShipIcon.shipID = ship.objectid;
		ShipIcon.SpriteIcon.spriteName = ship.objectid.ToString ();
		LabelNum.text = ship.hadnumbercurrlev.ToString ();
		NGUITools.SetActive (SpriteSelectBg.gameObject, false);
	}

	/// <summary>
	/// Selects this cell: only its background shows among the list's, and the callback gets the ship.
	/// </summary>
	public void setSelectBg () {
		foreach (NCaptainManageSelectShipCell c in transform.parent.GetComponentsInChildren<NCaptainManageSelectShipCell> ()) {
			NGUITools.SetActive (c.SpriteSelectBg.gameObject, c == this);
		}
		onSelected (ship);
	}

	void OnClick () {
		setSelectBg ();
	}
}

/// <summary>
/// A ship's icon, with the ship type it shows.
/// </summary>
public class NShipIcon : MonoBehaviour {
	public UISprite SpriteIcon;
	public int shipID;
}
