using System;
using System.IO;
using PDB2;

/// <summary>
/// The ranks table (爵位类型), Data/Jwlx.txt beside the game: Id and Mz (name).
/// </summary>
public static class JwlxEntity {
	public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Jwlx.txt");

	/// <summary>
	/// The id of the rank of that name; 0 when the table has none.
	/// </summary>
	public static int id (string mz) {
		foreach (string[] cols in TabFile.rows (path)) {
			if (cols.Length > 1 && cols [1] == mz) {
				return int.Parse (cols [0]);
			}
		}
		return 0;
	}
}
