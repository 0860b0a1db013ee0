/// <summary>
/// The VIP levels and their rights.
/// </summary>
public class NPanelVIP : NGUISeaPanel {
	public static NPanelVIP self;

	public NPanelVIP () {
		self = this;
	}
}
