using System.Collections;
using UnityEngine;

/// <summary>
/// A captain's fleet: its slots with the ships they carry and the tonnage in use, its main and sub
/// skill and its formation. A slot opens the ship choice, a skill or the formation its screen.
/// </summary>
public class NPanelCaptainManageMarine : NGUISeaPanel {
	public NPanelCaptainManageMarine () {
		NPanelCaptainManageMarine.self = this;
	}

	public static NPanelCaptainManageMarine self;

	public UILabel LabelTonnage;
	public UILabel LabelMainSkill;
	public UILabel LabelSubSkill;
	public UILabel LabelLineup;
	public UIGrid parentOfCell;
	/// <summary>
	/// A slot: a button (NGUIPubButtonClick sending OnClickSlot with its pos) with its label.
	/// </summary>
	public GameObject prefSlotCell;

	private int captainID;

	/// <summary>
	/// Set by refreshPanel and consumed in Update.
	/// </summary>
	private bool isRefresh;

	public void setCaptain (SubCaptain cp) {
		this.captainID = cp.captainID;
	}

	/// <summary>
	/// The captain as the server's last data has it.
	/// </summary>
	private SubCaptain captain {
		get {
			foreach (SubCaptain c in CaptainsEntity.getAll ()) {
				if (c.captainID == this.captainID) {
					return c;
				}
			}
			return null;
		}
	}

	public override void showPanel () {
		this.showWithEffect (true);
		this.showContent ();
	}

	public override void refreshPanel (object obj) {
		this.isRefresh = true;
	}

	private new void Update () {
		base.Update ();
		if (this.isRefresh) {
			this.isRefresh = false;
			this.showContent ();
		}
	}

	private void showContent () {
		SubCaptain cp = this.captain;
		if (cp == null) {
			return;
		}
		this.LabelMainSkill.text = skillText (JnEntity.getByKey (id (cp.mainSkill)), cp.mainSkill);
		this.LabelSubSkill.text = skillText (JnEntity.getByKey (id (cp.subSkill)), cp.subSkill);
		Zx zx = ZxEntity.getByKey (id (cp.lineup));
		this.LabelLineup.text = zx == null ? string.Empty : zx.mz + " Lv" + cp.lineup.lev;
		this.LabelTonnage.text = cp.marine == null ? string.Empty : this.gettotalUsedTonnage () + "/" + cp.marine.totaltonnage;
		ArrayList slots = cp.marine == null ? new ArrayList () : new ArrayList (cp.marine.shipInfos);
		this.resetList (this.parentOfCell, this.prefSlotCell, slots, typeof (NGUIPubButtonClick), new InitCellDelegate (this.initCell));
	}

	private static int id (SubSkill sk) {
		return sk == null ? 0 : sk.id;
	}

	private static string skillText (Jn jn, SubSkill sk) {
		return jn == null ? string.Empty : jn.mz + " Lv" + sk.lev;
	}

	private void initCell (GameObject go, object obj) {
		SubMarineShipInfo msi = (SubMarineShipInfo)obj;
		go.GetComponent<NGUIPubButtonClick> ().argument = msi.pos.ToString ();
		Jc jc = JcEntity.getByKey (msi.id);
		go.GetComponent<UILabel> ().text = jc == null ? string.Empty : jc.mz + "(" + jc.dw + "T) x" + msi.usednumber;
	}

	/// <summary>
	/// The tonnage the ships of the captain's slots take.
	/// </summary>
	public double gettotalUsedTonnage () {
		double used = 0;
		SubCaptain cp = this.captain;
		if (cp != null && cp.marine != null) {
			foreach (SubMarineShipInfo msi in cp.marine.shipInfos) {
				Jc jc = JcEntity.getByKey (msi.id);
				used += jc == null ? 0 : jc.dw * msi.usednumber;
			}
		}
		return used;
	}

	private void OnClickSlot (string pos) {
		foreach (SubMarineShipInfo msi in this.captain.marine.shipInfos) {
			if (msi.pos.ToString () == pos) {
				NPanelCaptainManageSelectShip.self.setCaptain (this.captain);
				NPanelCaptainManageSelectShip.self.setData (msi);
				Main.showTopPanel (NPanelCaptainManageSelectShip.self);
			}
		}
	}

	/// <summary>
	/// type: 0 the main skill, 1 the sub skill, 2 the formation.
	/// </summary>
	private void OnClickSkill (string type) {
		SubCaptain cp = this.captain;
		SubSkill sk = type == "0" ? cp.mainSkill : (type == "1" ? cp.subSkill : cp.lineup);
		NPanelCaptainManageSkill.self.setInitData (cp, sk ?? new SubSkill (), int.Parse (type));
		Main.showTopPanel (NPanelCaptainManageSkill.self);
	}
}
