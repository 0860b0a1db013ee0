/// <summary>
/// The other-menu screen the tail bar's menu button opens.
/// </summary>
public class NPanelMenuOther : NGUISeaPanel {
	public static NPanelMenuOther self;

	/// <summary>
	/// Whether the menu is open.
	/// </summary>
	public bool isActive {
		get { return gameObject.active; }
	}

	public NPanelMenuOther () {
		self = this;
	}
}
