/// <summary>
/// The screen of a port building.
/// </summary>
public class NPanelBuildingMini : NGUISeaPanel {
	public static NPanelBuildingMini self;

	public NPanelBuildingMini () {
		self = this;
	}
}
