/// <summary>
/// Stop-gap until NPanelTask.cs builds (the tasks issue): the task screen the tail bar opens.
/// That issue deletes this file.
/// </summary>
public class NPanelTask : NGUISeaPanel {
	public static NPanelTask self;

	public NPanelTask () {
		self = this;
	}
}
