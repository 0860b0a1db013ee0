/// <summary>
/// The signed-in player (用户); the server's data fills it.
/// </summary>
public class Yh {
	public int id;
	public string mz = string.Empty;
	/// <summary>
	/// VIP level, 0 for none.
	/// </summary>
	public int vip;
	// Gold (金币) and jewels (珠宝).
	public int jb;
	public int zb;
	// Privateer licences held and their cap.
	public int slxk;
	public int zdslxk;
	// Union id and name; 0 and empty outside a union.
	public int lmid;
	public string lmmz = string.Empty;
	// Rank (爵位) id and name, honour, ranking place and points.
	public int jwid;
	public string jwmz = string.Empty;
	public int ry;
	public int px;
	public int zjf;
	// The most docks and captains the player may hold.
	public int zdzms;
	public int zdjcs;
	// The main dock (首都码头) id.
	public int sdmtid;
	// Silver collections (集中银币) done.
	public int jzybcs;
	// Novice guide step and the task guide's state (0: the task arrow shows).
	public int xsbz;
	public int zyzt;
	// The account's password; empty while the account is not bound.
	public string password = string.Empty;
}
