/// <summary>
/// The progress screen.
/// </summary>
public class NPanelProgress : NGUISeaPanel {
	public static NPanelProgress self;

	public NPanelProgress () {
		self = this;
	}
}
