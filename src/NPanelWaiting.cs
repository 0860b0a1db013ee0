/// <summary>
/// The waiting screen.
/// </summary>
public class NPanelWaiting : NGUISeaPanel {
	public static NPanelWaiting self;

	public NPanelWaiting () {
		self = this;
	}
}
