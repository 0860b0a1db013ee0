using System;
using System.IO;

/// <summary>
/// The formations table (阵型), Data/Zx.txt beside the game: Id, Mz, Fdtj (description), Icon.
/// </summary>
public static class ZxEntity {
	public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Zx.txt");

	/// <summary>
	/// The formation of id, or null when the table has none.
	/// </summary>
	public static Zx getByKey (int id) {
		string[] c = JnEntity.row (path, id);
		if (c == null) {
			return null;
		}
		Zx zx = new Zx ();
		zx.id = id;
		zx.mz = c [1];
		zx.fdtj = c [2];
		return zx;
	}

	public static int getIconID (int id) {
		string[] c = JnEntity.row (path, id);
		return c == null ? 0 : int.Parse (c [3]);
	}
}

public class Zx {
	public int id;
	public string mz = string.Empty;
	public string fdtj = string.Empty;
}
