using System;
using System.IO;
using PDB2;

namespace SeaPublic {
	/// <summary>
	/// The game's settings, read from Data/settings.txt beside the game (name, tab, value a line);
	/// a setting that is not there keeps the default below.
	/// </summary>
	public static class Config {
		public static string host = "127.0.0.1";
		public static int port = 12081;
		public static string Channel = "system";
		public static int gameID;
		public static string gateDomain = string.Empty;
		public static bool isSandbox;
		public static string payment_url = string.Empty;
		public static string payment_url_selfUI = string.Empty;

		static Config () {
			load (Path.Combine (AppContext.BaseDirectory, "Data", "settings.txt"));
		}

		/// <summary>
		/// Reads the settings of a file over the current ones.
		/// </summary>
		public static void load (string file) {
			foreach (string[] cols in TabFile.rows (file)) {
				string v = cols.Length > 1 ? cols [1] : string.Empty;
				switch (cols [0]) {
				case "host": host = v; break;
				case "port": port = int.Parse (v); break;
				case "Channel": Channel = v; break;
				case "gameID": gameID = int.Parse (v); break;
				case "gateDomain": gateDomain = v; break;
				case "isSandbox": isSandbox = bool.Parse (v); break;
				case "payment_url": payment_url = v; break;
				case "payment_url_selfUI": payment_url_selfUI = v; break;
				case "IsTGS": LocalDataService.IsTGS = bool.Parse (v); break;
				case "IsLJChannel": LocalDataService.IsLJChannel = bool.Parse (v); break;
				}
			}
		}
	}
}
