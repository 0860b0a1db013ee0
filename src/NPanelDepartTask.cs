/// <summary>
/// Sends a dock's ships on a task.
/// </summary>
public class NPanelDepartTask : NGUISeaPanel {
	public static NPanelDepartTask self;

	private int dockID;
	private int taskType;

	public NPanelDepartTask () {
		self = this;
	}

	/// <summary>
	/// The dock whose ships go, and the kind of task (1 or 2).
	/// </summary>
	public void setInitData (int dockID, int taskType) {
		this.dockID = dockID;
		this.taskType = taskType;
	}
}
