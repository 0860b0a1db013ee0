/// <summary>
/// The full chat screen.
/// </summary>
public class NPanelChatFullScreen : NGUISeaPanel {
	public static NPanelChatFullScreen self;

	/// <summary>
	/// The area the chat's messages may be dragged in.
	/// </summary>
	public static UnityEngine.Rect moveRect;

	private int chatType;

	public NPanelChatFullScreen () {
		self = this;
	}

	/// <summary>
	/// The channel the screen opens on (4: the horn).
	/// </summary>
	public void setChatType (int type) {
		chatType = type;
	}
}
