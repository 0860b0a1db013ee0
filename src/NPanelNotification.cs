/// <summary>
/// The game's notices, shown in the port after sign-in.
/// </summary>
public class NPanelNotification : NGUISeaPanel {
	public static NPanelNotification self;

	public NPanelNotification () {
		self = this;
	}
}
