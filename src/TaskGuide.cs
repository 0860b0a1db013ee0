using UnityEngine;
using SeaGlobal;
using SeaGUI;

/// <summary>
/// The task guide: the guide button of an unfinished task that says where it is done (SubRwInfo.zylx)
/// starts it (GlobalControlVar.isTaskGuide). An arrow, a copy of NPanelTask.prefArrow, sits on the next
/// button to tap; each step the screens report (OnClickButton) moves it on, and a tap on a button
/// without the arrow ends it (NGUIPubButtonClick).
/// </summary>
public class TaskGuide : MonoBehaviour {
	public static TaskGuide self;

	/// <summary>
	/// The steps the screens report.
	/// </summary>
	public enum FlagType {
		ClickQueue, ClickMenuOther, ShowingPortsList, ShowingPortManage, CloseTaskPanel, ShowingSelectShip, SelectedShip
	}

	/// <summary>
	/// The guided task's place: its fleet (building 11, a captain, a slot, the task's ship), or the
	/// port's silver (the menu, the port list, the current port's manage screen, collecting).
	/// </summary>
	public const int Fleet = 1, Silver = 2;

	private SubRwInfo task;
	/// <summary>
	/// The button the arrow is on: its place along the task's way, from 0.
	/// </summary>
	private int step;
	private GameObject arrow;

	public TaskGuide () {
		self = this;
	}

	/// <summary>
	/// Starts the guide of a task: tells where it is done and closes the task screen.
	/// </summary>
	public void startGuide (SubRwInfo rw) {
		task = rw;
		GlobalControlVar.isTaskGuide = true;
		NGUIPublic.toast (null, USWarnMsg.warnMsgTaskGuide (rw.mz) + "\n" + (rw.zylx == Fleet ? USWarnMsg.warnMsgTaskGuideZMRW () : USWarnMsg.warnMsgTaskGuideYBSJ ()));
		NPanelRunTail.self.onTaskNotify ();
		Main.hideTopPanel ();
		OnClickButton (FlagType.CloseTaskPanel);
	}

	/// <summary>
	/// A step of the task's way was taken: the arrow goes to the next button; a step of the other
	/// way, or the fleet's last, ends the guide.
	/// </summary>
	public void OnClickButton (FlagType flag) {
		if (flag == FlagType.CloseTaskPanel) {
			step = 0;
		} else if (flag == (task.zylx == Fleet ? FlagType.ClickQueue : FlagType.ClickMenuOther)) {
			step = 1;
		} else if (flag == FlagType.ShowingPortsList && task.zylx == Silver) {
			step = 2;
		} else if (flag == (task.zylx == Fleet ? FlagType.ShowingSelectShip : FlagType.ShowingPortManage)) {
			step = 3;
		} else {
			doFinishTaskGuide ();
		}
	}

	public void doFinishTaskGuide () {
		GlobalControlVar.isTaskGuide = false;
		Destroy (arrow);
		NPanelRunTail.self.onTaskNotify ();
	}

	/// <summary>
	/// The arrow follows the step's button once it shows; the captain's fleet opening is the step
	/// from its captain to its first slot.
	/// </summary>
	void Update () {
		if (!GlobalControlVar.isTaskGuide) {
			return;
		}
		if (task.zylx == Fleet && step == 1 && NPanelCaptainManageMarine.self.gameObject.active) {
			step = 2;
		}
		Transform t = target ();
		if (t != null && t.gameObject.active && (arrow == null || arrow.transform.parent != t)) {
			Destroy (arrow);
			arrow = Instantiate (NPanelTask.self.prefArrow) as GameObject;
			arrow.name = "_taskGuideArrowFlicker_";
			arrow.transform.parent = t;
			arrow.transform.localPosition = new Vector3 (0f, 65f, -10f);
		}
	}

	Transform target () {
		if (task.zylx == Fleet) {
			switch (step) {
			case 0: return S_Port.self.getBuilding (11).GetComponentInChildren<OBuilding> ().transform;
			case 1: return first (NPanelCaptainManageCollectAndTrain.self.grid);
			case 2: return first (NPanelCaptainManageMarine.self.parentOfCell);
			}
			// The task's ship, then, once it is the one chosen, Selected.
			Transform cell = NPanelCaptainManageSelectShip.self.getTaskTargetCell (task.jcid);
			if (cell != null && cell.GetComponent<NCaptainManageSelectShipCell> ().SpriteSelectBg.gameObject.active) {
				return NPanelCaptainManageSelectShip.self.ButtonSelected.transform;
			}
			return cell;
		}
		switch (step) {
		case 0: return NPanelRunTail.self.ButtonMenuOther.transform;
		case 1: return NPanelRunTail.self.ButtonPortList.transform;
		case 2:
			foreach (NPortCell c in NPanelPortList.self.parent.GetComponentsInChildren<NPortCell> ()) {
				if (c.content.dockID == GlobalMemoryVar.curPortInfo ().dockID) return c.btnMange.transform;
			}
			return null;
		}
		return NPanelPortManage.self.ButtonYunshu.transform;
	}

	static Transform first (UIGrid grid) {
		return grid.transform.childCount > 0 ? grid.transform.GetChild (0) : null;
	}
}
