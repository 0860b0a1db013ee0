/// <summary>
/// The game's notices, shown in the port after sign-in.
/// </summary>
public class NPanelNotification : NGUISeaPanel {
	public static NPanelNotification self;
	public UILabel LabelContent;

	public NPanelNotification () {
		self = this;
	}

	// The text of each notice, one a line.
	public override void showPanel () {
		base.showPanel ();
		LabelContent.text = string.Join ("\n", SeaGlobal.GlobalMemoryVar.notices);
	}

	// Once shown and closed, the notices are read: the port opens this screen again only for new ones.
	public override void hidePanel () {
		base.hidePanel ();
		SeaGlobal.GlobalMemoryVar.notices = new string[0];
	}
}
