/// <summary>
/// The port's mini chat (S_Port.chatMini_port).
/// </summary>
public class NPanelChatMini : NGUISeaPanel {

	/// <summary>
	/// Lays the chat messages out again; the messages come with the chat.
	/// </summary>
	public void refresh () {
	}
}
