/// <summary>
/// The first step of a pirate hunt, opened from the port's ship.
/// </summary>
public class NPanelPirateStep1 : NGUISeaPanel {
	public static NPanelPirateStep1 self;

	public NPanelPirateStep1 () {
		self = this;
	}
}
