/// <summary>
/// Holds the signed-in player; null until the server's data arrives.
/// </summary>
public static class YhEntity {
	public static Yh yh;

	/// <summary>
	/// The player's gold.
	/// </summary>
	public static int gold () {
		return yh.jb;
	}
}
