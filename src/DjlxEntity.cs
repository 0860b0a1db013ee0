using System;
using System.IO;

/// <summary>
/// The prop types table (道具类型), Data/Djlx.txt beside the game: Id, Mz.
/// </summary>
public static class DjlxEntity {
	public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Djlx.txt");

	/// <summary>
	/// The id of the type of that name; 0 for none.
	/// </summary>
	public static int id (string mz) {
		foreach (string[] c in PDB2.TabFile.rows (path)) {
			if (c [1] == mz) return int.Parse (c [0]);
		}
		return 0;
	}
}
