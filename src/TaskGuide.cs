using UnityEngine;
using SeaGlobal;

/// <summary>
/// The task guide: while it leads the player (GlobalControlVar.isTaskGuide), the screens tell it
/// which step the player took; a tap on a button off its arrow ends it.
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
	/// The step the player took last.
	/// </summary>
	public FlagType lastFlag;

	public TaskGuide () {
		self = this;
	}

	public void OnClickButton (FlagType flag) {
		lastFlag = flag;
	}

	public void doFinishTaskGuide () {
		GlobalControlVar.isTaskGuide = false;
	}
}
