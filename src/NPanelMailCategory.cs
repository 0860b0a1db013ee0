/// <summary>
/// The mails screen.
/// </summary>
public class NPanelMailCategory : NGUISeaPanel {
	public static NPanelMailCategory self;

	public NPanelMailCategory () {
		self = this;
	}
}
