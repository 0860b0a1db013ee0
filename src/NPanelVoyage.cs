/// <summary>
/// The voyages screen.
/// </summary>
public class NPanelVoyage : NGUISeaPanel {
	public static NPanelVoyage self;

	private int voyageType;
	private bool isRefresh;

	public NPanelVoyage () {
		self = this;
	}

	/// <summary>
	/// The kind of voyages the screen opens on (1: the player's own), and whether it asks the
	/// server for them again.
	/// </summary>
	public void setInitData (int type, bool isRefresh) {
		voyageType = type;
		this.isRefresh = isRefresh;
	}
}
