/// <summary>
/// The pirate hunt's team.
/// </summary>
public class NPanelPirateStep5 : NGUISeaPanel {
	public static NPanelPirateStep5 self;

	/// <summary>
	/// The team the player is in; 0 for none.
	/// </summary>
	public int teamID;

	public NPanelPirateStep5 () {
		self = this;
	}
}
