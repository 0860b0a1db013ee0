/// <summary>
/// The screen that signs in with another account.
/// </summary>
public class NPanelChangeAccount : NGUISeaPanel {
	public static NPanelChangeAccount self;

	public NPanelChangeAccount () {
		self = this;
	}
}
