/*
 * Runs the popup where the player picks a ship type and a count for one slot of a captain.
 * setCaptain and setData must run before showPanel. showPanel clears the cached ship list, so
 * showContent reloads both dockyard lists from the captain's dock. Ships already in the edited
 * slot are added back to the available counts before the list is built, and they are subtracted
 * again before any reload or on close. Picking a cell computes the maximum count from the
 * remaining tonnage. The input box, slider and add/reduce buttons are kept in step and clamped to
 * the range 0 to that maximum. The confirm button sends either an automatic or an explicit
 * assembly request, depending on YhEntity.yh.jwid.
 */
using System;
using System.Collections;
using UnityEngine;
using SelraNex;
using SeaPublic;
using SeaGUI;
using PBS;

public class NPanelCaptainManageSelectShip : NGUISeaPanelPop
{
	public NPanelCaptainManageSelectShip()
	{
		// Stores the instance in the static self field, which is how other code reaches this
		// panel.
		NPanelCaptainManageSelectShip.self = this;
		this.super = this;
	}

	public static NPanelCaptainManageSelectShip self;

	private NGUISeaPanel super;
	public UILabel LabelAttack;
	public UILabel LabelDefence;
	public UILabel LabelDepartCoast;
	public UILabel LabelDurable;
	public UILabel LabelMaxConfigNu;
	public UIInput InputNumber;
	public UISlider SliderNumber;
	public GameObject AddBtn;
	public GameObject ReduceBtn;
	public UILabel LabelShipName;
	public UILabel LabelSpeed;
	public UILabel LabelVolume;
	public UIGrid parentOfCell;
	public GameObject prefShipCellCaptainManage;

	public GameObject ButtonClean;

	private SubCaptain captain;

	/// <summary>
	/// The slot being edited: its id and usednumber are counted back as available, and its pos is
	/// sent with each assembly request.
	/// </summary>
	private SubMarineShipInfo oldMarineShipInfor;

	private SubProductInfor selectedShip;

	private ConfirmLogicDelegate callbackFunc;

	private NToast toast;

	public GameObject ButtonSelected;

	/// <summary>
	/// The cache of dockyard entries; when it is empty, showContent reloads it, otherwise it reuses
	/// the cached entries.
	/// </summary>
	private ArrayList shipList = new ArrayList();

	/// <summary>
	/// Ensures that only the first cell built in a pass gets the selected background.
	/// </summary>
	private bool isFirstCell = true;

	/// <summary>
	/// refreshPanel(object) only raises this flag; the reload runs on the next Update.
	/// </summary>
	private bool isRefresh;

	/// <summary>
	/// Set when the input box is clicked, so that Update validates the typed value once the box
	/// loses focus.
	/// </summary>
	private bool isCheckInput;

	public void free()
	{
		this.shipList.Clear();
	}

	public void setCaptain(SubCaptain cp)
	{
		this.captain = cp;
	}

	public override void refreshPanel(object obj)
	{
		this.isRefresh = true;
	}

	public override void hidePanel()
	{
		this.hideWithEffect(true);
	}

	public void setData(SubMarineShipInfo msi)
	{
		this.oldMarineShipInfor = msi;
	}

	public override void showPanel()
	{
		this.showWithEffect(true);
		this.shipList.Clear();
		this.showContent();
	}

	private void showContent()
	{
		this.selectedShip = null;
		if (this.shipList.Count == 0)
		{
			// If the dock's building info cannot be fetched, the list stays empty and nothing is
			// shown.
			if (!DoProcess.getBuildingInfor(this.captain.dockId, 4))
			{
				return;
			}
			SubDockyardFeature subDockyardFeature = (SubDockyardFeature)SeaGlobal.GlobalMemoryVar.buildingFeatures;
			if (subDockyardFeature.shipList != null)
			{
				// Both dockyard lists are merged into one list, and the ownership filter below is
				// applied to all of them.
				this.shipList.AddRange(subDockyardFeature.shipList);
			}
			if (subDockyardFeature.strongList != null)
			{
				this.shipList.AddRange(subDockyardFeature.strongList);
			}
		}
		else
		{
			// showShipList hands the slot's ships back again, so the ones handed back before are
			// taken out first.
			this.rollbackOldMarinePosInfor();
		}
		this.showShipList();
	}

	public void refreshPanel()
	{
		this.showContent();
	}

	private void showShipList()
	{
		// Must run before the filter, so that a type whose only units sit in this slot still
		// counts as owned.
		this.procOldMarinePosInfor();
		ArrayList ownedShips = new ArrayList();
		for (int i = 0; i < this.shipList.Count; i++)
		{
			SubProductInfor subProductInfor = (SubProductInfor)this.shipList[i];
			// Only entries with a count above zero become cells; entries with a count of zero stay
			// cached but are not shown.
			if (subProductInfor.hadnumbercurrlev > 0)
			{
				ownedShips.Add(subProductInfor);
			}
		}
		// With nothing to pick, the popup closes at once and an alert explains why.
		if (ownedShips.Count == 0)
		{
			NPanelLayerProc.hideTopPanelImmed();
			NAlert.show(USWarnMsg.SHIP_NOT_ENOUGH, USWarnMsg.warnMsgNoShipForMarine(), true);
			return;
		}
		// Reset right before resetList, so that the first cell built in this pass becomes the
		// highlighted one.
		this.isFirstCell = true;
		this.resetList(
			this.parentOfCell,
			this.prefShipCellCaptainManage,
			ownedShips,
			typeof(NCaptainManageSelectShipCell),
			new InitCellDelegate(this.initCell));
		if (SeaGlobal.GlobalControlVar.isTaskGuide)
		{
			TaskGuide.self.OnClickButton(TaskGuide.FlagType.ShowingSelectShip);
		}
	}

	private void initCell(GameObject go, object obj)
	{
		NCaptainManageSelectShipCell cell = go.GetComponent<NCaptainManageSelectShipCell>();
		cell.init((SubProductInfor)obj, new ConfirmLogicDelegate(this.OnSelectedShip));
		if (this.isFirstCell)
		{
			this.isFirstCell = false;
			cell.setSelectBg();
		}
	}

	private void procOldMarinePosInfor()
	{
		// Example: with id 7 and usednumber 3, an existing entry for 7 with 2 units goes to 5, and
		// a missing entry is appended with 3. An id below 1 changes nothing.
		if (this.oldMarineShipInfor == null || this.oldMarineShipInfor.id < 1)
		{
			return;
		}
		int i;
		for (i = 0; i < this.shipList.Count; i++)
		{
			if (((SubProductInfor)this.shipList[i]).objectid == this.oldMarineShipInfor.id)
			{
				((SubProductInfor)this.shipList[i]).hadnumbercurrlev = ((SubProductInfor)this.shipList[i]).hadnumbercurrlev + this.oldMarineShipInfor.usednumber;
				break;
			}
		}
		// The loop ran to the end without a break, so no entry has this id.
		if (i == this.shipList.Count)
		{
			SubProductInfor subProductInfor = new SubProductInfor();
			subProductInfor.objectid = this.oldMarineShipInfor.id;
			subProductInfor.hadnumbercurrlev = this.oldMarineShipInfor.usednumber;
			this.shipList.Add(subProductInfor);
		}
	}

	/// <summary>
	/// Reverses procOldMarinePosInfor by subtracting usednumber from the matching entry. An entry
	/// that was appended earlier stays in the list with its count back at 0.
	/// </summary>
	private void rollbackOldMarinePosInfor()
	{
		if (this.oldMarineShipInfor == null || this.oldMarineShipInfor.id < 1)
		{
			return;
		}
		for (int i = 0; i < this.shipList.Count; i++)
		{
			if (((SubProductInfor)this.shipList[i]).objectid == this.oldMarineShipInfor.id)
			{
				((SubProductInfor)this.shipList[i]).hadnumbercurrlev = ((SubProductInfor)this.shipList[i]).hadnumbercurrlev - this.oldMarineShipInfor.usednumber;
				break;
			}
		}
	}

	private void OnSelectedShip(object obj)
	{
		this.selectedShip = (SubProductInfor)obj;
		this.showShipContent();
	}

	private void showShipContent()
	{
		// Falls back to the first cached entry, which is taken before the ownership filter.
		if (this.selectedShip == null && this.shipList != null && this.shipList.Count > 0)
		{
			this.selectedShip = (SubProductInfor)this.shipList[0];
		}
		if (this.selectedShip == null)
		{
			return;
		}
		int maxCount = 0;
		Jc jc = JcEntity.getByKey(this.selectedShip.objectid);
		if (this.captain.marine != null)
		{
			Jc oldJc = JcEntity.getByKey(this.oldMarineShipInfor.id);
			double oldTonnage = (oldJc == null) ? 0.0 : oldJc.dw;
			// The old slot's tonnage is freed, because the new choice replaces it. Example: a
			// total of 1000, 700 used, and an old entry with dw 50 × 2 give 400 free; a dw of 80
			// gives 5, which is truncated and then capped by the owned count.
			maxCount = (int)((this.captain.marine.totaltonnage - NPanelCaptainManageMarine.self.gettotalUsedTonnage() + oldTonnage * this.oldMarineShipInfor.usednumber) / jc.dw);
			if (maxCount > this.selectedShip.hadnumbercurrlev)
			{
				maxCount = this.selectedShip.hadnumbercurrlev;
			}
			this.LabelMaxConfigNu.text = maxCount.ToString();
			this.InputNumber.text = maxCount.ToString();
			// The input starts at the maximum, so the slider starts full.
			this.SliderNumber.sliderValue = 1f;
		}
		else
		{
			// Without a marine there is no tonnage to share, so the count fields are blanked.
			this.LabelMaxConfigNu.text = string.Empty;
			this.InputNumber.text = string.Empty;
			this.SliderNumber.sliderValue = 0f;
		}
		// Below a jwid of 3, the count controls are hidden and confirming sends autoAssemblyShip
		// with no count.
		if (YhEntity.yh.jwid >= 3)
		{
			NGUITools.SetActive(this.LabelMaxConfigNu.gameObject, true);
			NGUITools.SetActive(this.InputNumber.gameObject, true);
			NGUITools.SetActive(this.SliderNumber.gameObject, true);
			NGUITools.SetActive(this.ButtonClean, true);
			NGUITools.SetActive(this.AddBtn, true);
			NGUITools.SetActive(this.ReduceBtn, true);
		}
		else
		{
			NGUITools.SetActive(this.LabelMaxConfigNu.gameObject, false);
			NGUITools.SetActive(this.InputNumber.gameObject, false);
			NGUITools.SetActive(this.SliderNumber.gameObject, false);
			NGUITools.SetActive(this.ButtonClean, false);
			NGUITools.SetActive(this.AddBtn, false);
			NGUITools.SetActive(this.ReduceBtn, false);
		}
		this.LabelShipName.text = jc.mz + "(" + jc.dw + "T)";
		this.LabelVolume.text = jc.cw.ToString();
		this.LabelDepartCoast.text = jc.xhyb.ToString();
		this.LabelSpeed.text = jc.sd.ToString();
		this.LabelAttack.text = jc.gjl.ToString();
		this.LabelDefence.text = jc.fyl.ToString();
		this.LabelDurable.text = jc.nj.ToString();
	}

	private void OnClickButtonSelected()
	{
		if (SeaGlobal.GlobalControlVar.isTaskGuide)
		{
			TaskGuide.self.OnClickButton(TaskGuide.FlagType.SelectedShip);
		}
		if (YhEntity.yh.jwid >= 3)
		{
			// The maximum is read back from the label set by showShipContent; a value of 0 or less
			// stops with text 3369.
			int maxCount = NumEx.stringToInt(this.LabelMaxConfigNu.text);
			if (maxCount <= 0)
			{
				string text = PBS.XTexts.tid(3369);
				NAlert.show(text);
				return;
			}
			string msg = string.Empty;
			// checkInputNumber rejects input outside the range 1 to maximum and returns the
			// message shown.
			if (!SeaPublic.Utilities.checkInputNumber(this.InputNumber.text, 1, maxCount, out msg))
			{
				NAlert.show(msg);
				return;
			}
		}
		if (SeaGlobal.GlobalControlVar.isNoviceGuide)
		{
			// During the novice guide, the guide handles the button instead, and
			// doClickButtonSelected is not called here.
			GNoviceGuide.self.OnClickCaptainPanel("selectedShip");
		}
		else
		{
			this.doClickButtonSelected();
		}
	}

	public void doClickButtonSelected()
	{
		if (YhEntity.yh.jwid < 3)
		{
			SeaGlobal.GlobalMemoryVar.newDisp.autoAssemblyShip(this.captain.captainID, this.selectedShip.objectid);
		}
		else
		{
			// The count is taken straight from the input box, together with the slot's pos and the
			// chosen ship id.
			SeaGlobal.GlobalMemoryVar.newDisp.assemblyShip(this.captain.captainID, this.oldMarineShipInfor.pos, this.selectedShip.objectid, int.Parse(this.InputNumber.text));
		}
		NHotWheel.show(20000L);
		Main.hideTopPanel();
	}

	private void OnClickButtonClean()
	{
		// Sends the same request as confirming, but with a count of 0.
		SeaGlobal.GlobalMemoryVar.newDisp.assemblyShip(this.captain.captainID, this.oldMarineShipInfor.pos, this.selectedShip.objectid, 0);
		NHotWheel.show(20000L);
		Main.hideTopPanel();
	}

	private void OnClickInputNumber()
	{
		// Clearing the box and raising isCheckInput lets Update validate the value once editing
		// ends. On Android and iPhone a number-pad keyboard is opened and its text copied in.
		this.InputNumber.text = string.Empty;
		this.isCheckInput = true;
		if (UnityEngine.Application.platform == RuntimePlatform.Android || UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			TouchScreenKeyboard touchScreenKeyboard = new TouchScreenKeyboard(this.InputNumber.text, TouchScreenKeyboardType.NumberPad, true, true, true, true, string.Empty);
			touchScreenKeyboard = TouchScreenKeyboard.Open(this.InputNumber.text, TouchScreenKeyboardType.NumberPad);
			if (touchScreenKeyboard != null)
			{
				this.InputNumber.text = touchScreenKeyboard.text;
			}
		}
	}

	private void OnClickButtonClose()
	{
		if (SeaGlobal.GlobalControlVar.isNoviceGuide)
		{
			return;
		}
		// Subtracts the added-back units again, so that the cached counts match the slot before
		// the popup closes.
		NPanelCaptainManageMarine.self.showPanel();
		this.rollbackOldMarinePosInfor();
		Main.hideTopPanel();
	}

	private new void Update()
	{
		base.Update();
		// During the novice guide only 1 or 2 is accepted; a valid value advances the guide with
		// "inputOK".
		if (SeaGlobal.GlobalControlVar.isNoviceGuide)
		{
			if (this.isCheckInput && !this.InputNumber.selected)
			{
				this.isCheckInput = false;
				string msg = string.Empty;
				if (!SeaPublic.Utilities.checkInputNumber(this.InputNumber.text, 1, 2L, out msg))
				{
					this.toast = NGUIPublic.toast(this.toast, msg);
				}
				else
				{
					GNoviceGuide.self.OnClickCaptainPanel("inputOK");
				}
			}
		}
		else if (this.isCheckInput && !this.InputNumber.selected)
		{
			this.isCheckInput = false;
		}
		// Handles the refresh deferred by refreshPanel(object).
		if (this.isRefresh)
		{
			this.isRefresh = false;
			this.showContent();
		}
	}

	private void OnSubmit()
	{
		// Keeps the slider in step with typed input as a fraction of the maximum; text that is no
		// number counts as 0, and a maximum of 0 puts the slider at 0.
		float max = (float)NumEx.stringToDouble(this.LabelMaxConfigNu.text);
		this.SliderNumber.sliderValue = (max == 0f) ? 0f : (float)NumEx.stringToDouble(this.InputNumber.text) / max;
	}

	private void OnSliderChange(float stepV)
	{
		// Rounds half up: a maximum of 7 at slider 0.5 gives 3.5 + 0.5 = 4.
		int count = (int)(NumEx.stringToInt(this.LabelMaxConfigNu.text) * stepV + 0.5f);
		this.InputNumber.text = count + string.Empty;
	}

	private void AddValue()
	{
		// Text that is not a whole number is first replaced with "1", so one press gives 2, capped
		// by the maximum.
		if (!SeaPublic.Utilities.isValidInteger(this.InputNumber.text))
		{
			this.InputNumber.text = "1";
		}
		int count = int.Parse(this.InputNumber.text);
		int maxCount = NumEx.stringToInt(this.LabelMaxConfigNu.text);
		count += 1;
		count = Mathf.Min(count, maxCount);
		string text = string.Empty + count;
		this.InputNumber.text = text;
		this.OnInput(text);
	}

	private void ReduceValue()
	{
		if (!SeaPublic.Utilities.isValidInteger(this.InputNumber.text))
		{
			this.InputNumber.text = "1";
		}
		int count = int.Parse(this.InputNumber.text);
		count--;
		// The count never goes below 0; OnInput then clamps it again and moves the slider.
		count = Mathf.Max(count, 0);
		string text = string.Empty + count;
		this.InputNumber.text = text;
		this.OnInput(text);
	}

	private void OnInput(string text)
	{
		if (!SeaPublic.Utilities.isValidInteger(this.InputNumber.text))
		{
			this.InputNumber.text = "1";
		}
		int count = int.Parse(this.InputNumber.text);
		int maxCount = NumEx.stringToInt(this.LabelMaxConfigNu.text);
		// Example: an input of 9 with a maximum of 5 becomes 5, and the slider becomes 1.
		count = Mathf.Max(count, 0);
		count = Mathf.Min(count, maxCount);
		this.InputNumber.text = string.Empty + count;
		// With a maximum of 0 the slider goes to 0 rather than 0/0.
		float sliderValue = (maxCount == 0) ? 0f : (float)count / maxCount;
		this.SliderNumber.sliderValue = sliderValue;
	}

	/// <summary>
	/// Returns the transform of the first cell whose ship icon has this id, for the task guide to
	/// point at, or null if no cell matches.
	/// </summary>
	public Transform getTaskTargetCell(int id)
	{
		for (int i = 0; i < this.parentOfCell.transform.childCount; i++)
		{
			NCaptainManageSelectShipCell ncaptainManageSelectShipCell = this.parentOfCell.transform.GetChild(i).GetComponent<NCaptainManageSelectShipCell>();
			if (ncaptainManageSelectShipCell != null && ncaptainManageSelectShipCell.ShipIcon.shipID == id)
			{
				return ncaptainManageSelectShipCell.transform;
			}
		}
		return null;
	}
}
