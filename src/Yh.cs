/// <summary>
/// The signed-in player (用户); the server's data fills it.
/// </summary>
public class Yh {
	/// <summary>
	/// VIP level, 0 for none.
	/// </summary>
	public int vip;
}
