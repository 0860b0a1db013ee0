/// <summary>
/// A chat or horn message: its sender's id and its text.
/// </summary>
public class MsgItem {
	public int uid;
	public string msg = string.Empty;
	// The sender's name.
	public string mz = string.Empty;
}
