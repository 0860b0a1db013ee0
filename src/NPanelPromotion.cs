/// <summary>
/// The activities (promotions) screen.
/// </summary>
public class NPanelPromotion : NGUISeaPanel {
	public static NPanelPromotion self;

	public NPanelPromotion () {
		self = this;
	}
}
