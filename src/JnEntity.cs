using System;
using System.IO;
using PDB2;

/// <summary>
/// The captain skills table (技能), Data/Jn.txt beside the game: Id, Mz, Js (description), Icon.
/// </summary>
public static class JnEntity {
	public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Jn.txt");

	/// <summary>
	/// The skill of id, or null when the table has none.
	/// </summary>
	public static Jn getByKey (int id) {
		string[] c = row (path, id);
		if (c == null) {
			return null;
		}
		Jn jn = new Jn ();
		jn.id = id;
		jn.mz = c [1];
		jn.js = c [2];
		return jn;
	}

	/// <summary>
	/// The icon (prop sprite) of the skill of id; 0 when the table has none.
	/// </summary>
	public static int getIconID (int id) {
		string[] c = row (path, id);
		return c == null ? 0 : int.Parse (c [3]);
	}

	/// <summary>
	/// The row of id in a table whose first column is the id.
	/// </summary>
	public static string[] row (string file, int id) {
		foreach (string[] c in TabFile.rows (file)) {
			if (int.Parse (c [0]) == id) {
				return c;
			}
		}
		return null;
	}
}

public class Jn {
	public int id;
	public string mz = string.Empty;
	public string js = string.Empty;
}
