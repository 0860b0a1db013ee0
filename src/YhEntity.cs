/// <summary>
/// Holds the signed-in player; a blank player until the server's data arrives.
/// </summary>
public static class YhEntity {
	public static Yh yh = new Yh ();
}
