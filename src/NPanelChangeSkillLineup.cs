/*
 * Lists the items that can fill one of a captain's skill or lineup slots, and applies the item
 * chosen. setInitData must run before showPanel. The type selects which list is loaded, 0 and 1
 * for the two skill lists and 2 for lineups. It also selects which current entry is described for
 * the confirmation. The first cell built is auto-clicked to select it. OK asks for confirmation
 * only when the slot already holds something, then sends useProp and closes.
 */
using System.Collections;
using UnityEngine;
using SelraNex;
using SeaPublic;
using PBS;
using SeaGUI;

public class NPanelChangeSkillLineup : NGUISeaPanel
{
	public NPanelChangeSkillLineup()
	{
		NPanelChangeSkillLineup.self = this;
		this.super = this;
	}

	public static NPanelChangeSkillLineup self;

	private NGUISeaPanel super;

	public UILabel LabelDesc;

	public UILabel LabelName;

	public UIGrid parentOfCell;

	public GameObject prefEquipCell;

	private int showType;

	private SubCaptain captain;

	private NPropItem SelectedProp;

	private UISprite oldSelectedBg;

	private NToast toast;

	/// <summary>
	/// The name and level of the slot's current entry, or empty when the slot is empty; an empty
	/// value skips the confirmation in OnClickButtonOK.
	/// </summary>
	private string oldSkillLineUp = string.Empty;

	private bool isFirst = true;

	public override void refreshPanel(object obj)
	{
		this.showContent();
	}

	public override void hidePanel()
	{
		this.hideWithEffect(true);
	}

	public void setInitData(int type, SubCaptain cp)
	{
		this.showType = type;
		this.captain = cp;
	}

	public override void showPanel()
	{
		this.showWithEffect(true);
		this.showContent();
	}

	private void showContent()
	{
		this.LabelName.text = string.Empty;
		this.LabelDesc.text = string.Empty;
		this.SelectedProp = null;
		ArrayList props = new ArrayList();
		// Any other showType leaves props empty, so the check below closes the panel with an
		// alert.
		switch (this.showType)
		{
		case 0:
			props = PropsEntity.getMainSkill();
			Jn mainSkillJn = (this.captain.mainSkill == null) ? null : JnEntity.getByKey(this.captain.mainSkill.id);
			this.oldSkillLineUp = string.Empty;
			if (mainSkillJn != null && this.captain.mainSkill != null)
			{
				this.oldSkillLineUp = mainSkillJn.mz + " Lv" + this.captain.mainSkill.lev;
			}
			break;
		case 1:
			props = PropsEntity.getSubSkill();
			Jn subSkillJn = (this.captain.subSkill == null) ? null : JnEntity.getByKey(this.captain.subSkill.id);
			this.oldSkillLineUp = string.Empty;
			if (subSkillJn != null && this.captain.subSkill != null)
			{
				this.oldSkillLineUp = subSkillJn.mz + " Lv" + this.captain.subSkill.lev;
			}
			break;
		case 2:
			props = PropsEntity.getLineup();
			Zx lineupZx = (this.captain.lineup == null) ? null : ZxEntity.getByKey(this.captain.lineup.id);
			this.oldSkillLineUp = string.Empty;
			if (lineupZx != null && this.captain.lineup != null)
			{
				this.oldSkillLineUp = lineupZx.mz + " Lv" + this.captain.lineup.lev;
			}
			break;
		}
		// With no usable items, the panel closes at once and an alert names what is missing.
		if (props == null || props.Count == 0)
		{
			NPanelLayerProc.hideTopPanelImmed();
			NAlert.show(USWarnMsg.NEED_PROP, USWarnMsg.warnMsgNoSkillLineup(this.showType), true);
			return;
		}
		// Reset before resetList, so that the first cell built calls OnClick and becomes the
		// selection.
		this.isFirst = true;
		this.resetList(
			this.parentOfCell, this.prefEquipCell,
			props, typeof(NEquipageCell),
			new InitCellDelegate(this.initCell));
	}

	private void initCell(GameObject go, object obj)
	{
		NEquipageCell cell = go.GetComponent<NEquipageCell>();
		cell.init((NPropItem)obj, new ClickCellLogicDelegate(this.onClickCell));
		if (this.isFirst)
		{
			this.isFirst = false;
			cell.OnClick();
		}
	}

	private void onClickCell(object obj, UISprite bg)
	{
		// Hides the previous cell's background, so that only one cell shows as selected.
		if (this.oldSelectedBg != null)
		{
			NGUITools.SetActive(this.oldSelectedBg.gameObject, false);
		}
		this.oldSelectedBg = bg;
		NGUITools.SetActive(this.oldSelectedBg.gameObject, true);
		this.SelectedProp = (NPropItem)obj;
		this.LabelDesc.text = this.SelectedProp.str;
		this.LabelName.text = this.SelectedProp.mz;
	}

	private void OnClickButtonOK()
	{
		if (this.SelectedProp == null)
		{
			this.toast = NGUIPublic.toast(this.toast, USWarnMsg.warnMsgNoSkillLineup(this.showType));
			return;
		}
		// Replacing an existing entry needs confirmation, and useProp then runs as the confirm
		// callback; an empty slot is filled directly.
		if (this.oldSkillLineUp != null && this.oldSkillLineUp != string.Empty)
		{
			NConfirm.show(USWarnMsg.warnMsgChgSkillLineup(this.SelectedProp.mz,
				this.oldSkillLineUp, this.showType == 2), new ConfirmLogicDelegate(this.useProp),
				      null, true);
		}
		else
		{
			this.useProp(null);
		}
	}

	/// <summary>
	/// Takes an object so that it matches ConfirmLogicDelegate; the argument is ignored. It sends
	/// the captain id and the selected item's userDjid.
	/// </summary>
	private void useProp(object obj = null)
	{
		SeaGlobal.GlobalMemoryVar.newDisp.useProp(this.captain.captainID, this.SelectedProp.userDjid);
		NHotWheel.show(20000L);
		Main.hideTopPanel();
	}

	private void OnClickButtonClose()
	{
		SRun.isCanTouchScreen = false;
	}
}
