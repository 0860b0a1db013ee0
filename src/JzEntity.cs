using System;
using System.IO;
using PDB2;

/// <summary>
/// The port buildings table (建筑), Data/Jz.txt beside the game: Id and Mz (name).
/// </summary>
public static class JzEntity {
	public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Jz.txt");

	/// <summary>
	/// The building of id, or null when the table has none.
	/// </summary>
	public static Jz getByKey (int id) {
		foreach (string[] cols in TabFile.rows (path)) {
			if (int.Parse (cols [0]) == id) {
				Jz jz = new Jz ();
				jz.id = id;
				jz.mz = cols.Length > 1 ? cols [1] : string.Empty;
				return jz;
			}
		}
		return null;
	}
}

/// <summary>
/// A port building of the table.
/// </summary>
public class Jz {
	public int id;
	public string mz = string.Empty;
}
