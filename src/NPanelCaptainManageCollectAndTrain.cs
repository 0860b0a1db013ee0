/// <summary>
/// Collects and trains captains (building 11).
/// </summary>
public class NPanelCaptainManageCollectAndTrain : NGUISeaPanel {
	public static NPanelCaptainManageCollectAndTrain self;

	private int showType;

	public NPanelCaptainManageCollectAndTrain () {
		self = this;
	}

	/// <summary>
	/// The tab the screen opens on (1: collect).
	/// </summary>
	public void setShowType (int type) {
		showType = type;
	}
}
