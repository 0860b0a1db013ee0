/// <summary>
/// The rating screen: asks the player to rate the game.
/// </summary>
public class NPanelFiveEcaluate : NGUISeaPanel {
	public static NPanelFiveEcaluate self;

	public NPanelFiveEcaluate () {
		self = this;
	}
}
