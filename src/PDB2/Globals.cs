using System;
using System.IO;

namespace PDB2 {
	/// <summary>
	/// One row of the global settings table: a number or a text by id.
	/// </summary>
	public class Global {
		public int Id;
		public int NumberValue;
		public string TextValue = string.Empty;
	}

	/// <summary>
	/// The global settings table, Data/Globals.txt beside the game: Id, NumberValue and TextValue.
	/// </summary>
	public static class Globals {

		public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "Globals.txt");

		/// <summary>
		/// The row of id, or null when the table has none.
		/// </summary>
		public static Global getById (int id) {
			foreach (string[] cols in TabFile.rows (path)) {
				if (int.Parse (cols [0]) == id) {
					Global g = new Global ();
					g.Id = id;
					g.NumberValue = cols.Length > 1 && cols [1].Length > 0 ? int.Parse (cols [1]) : 0;
					g.TextValue = cols.Length > 2 ? cols [2] : string.Empty;
					return g;
				}
			}
			return null;
		}
	}
}
