using System;
using System.Collections.Generic;
using System.IO;

namespace PBS {
	/// <summary>
	/// The game's texts by id, read from a plain table (PDB2.TabFile): id, then the text, in which a
	/// backslash-n is a line break. Without the table every id gives an empty string.
	/// </summary>
	public static class XTexts {

		/// <summary>
		/// The table file, Data/texts.txt beside the game by default; a test may bring its own.
		/// </summary>
		public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "texts.txt");

		static Dictionary<int, string> texts;

		static string textsPath;

		/// <summary>
		/// The text of id, or an empty string when the table has no such id.
		/// </summary>
		public static string tid (int id) {
			string text;
			if (table ().TryGetValue (id, out text)) {
				return text;
			}
			return string.Empty;
		}

		/// <summary>
		/// The text of id with its ${key} and $[key] places filled from the key, value pairs that
		/// follow, as PStr.a(string, NewMap) fills them; a null value fills an empty string.
		/// </summary>
		public static string fmtkv (int id, params object[] kvs) {
			string fmt = tid (id);
			if (fmt.Length == 0) {
				return fmt;
			}
			NewMap map = NewMap.create ();
			for (int i = 0; i + 1 < kvs.Length; i += 2) {
				map.put (kvs [i], kvs [i + 1] ?? string.Empty);
			}
			return PStr.begin (string.Empty).a (fmt, map).end (string.Empty);
		}

		static Dictionary<int, string> table () {
			lock (typeof (XTexts)) {
				if (texts == null || textsPath != path) {
					texts = new Dictionary<int, string> ();
					textsPath = path;
					foreach (string[] cols in PDB2.TabFile.rows (path)) {
						int id;
						if (cols.Length > 1 && int.TryParse (cols [0], out id)) {
							texts [id] = cols [1].Replace ("\\n", "\n");
						}
					}
				}
				return texts;
			}
		}
	}
}
