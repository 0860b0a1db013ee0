/// <summary>
/// The online reward screen.
/// </summary>
public class NPanelOnLine : NGUISeaPanel {
	public static NPanelOnLine self;

	public NPanelOnLine () {
		self = this;
	}
}
