using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PDB2 {
	/// <summary>
	/// The game's plain data files: one row a line, UTF-8, columns separated by tabs; empty lines and
	/// lines starting with # are skipped. Each file is read once; a missing file gives no rows.
	/// </summary>
	public static class TabFile {

		static readonly Dictionary<string, List<string[]>> files = new Dictionary<string, List<string[]>> ();

		public static List<string[]> rows (string file) {
			lock (files) {
				List<string[]> ret;
				if (files.TryGetValue (file, out ret)) {
					return ret;
				}
				ret = new List<string[]> ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file, Encoding.UTF8)) {
						if (line.Length > 0 && !line.StartsWith ("#")) {
							ret.Add (line.TrimEnd ('\r').Split ('\t'));
						}
					}
				}
				files [file] = ret;
				return ret;
			}
		}
	}
}
