using System;
using System.Collections.Generic;
using System.IO;

namespace PDB2 {
	/// <summary>
	/// One gold package of a payment channel: the store product id, its price in RMB, the gold it
	/// buys and the bonus gold given with it.
	/// </summary>
	public class BillingPackage {
		public string Channel = string.Empty;
		public bool InShop;
		public string Identification = string.Empty;
		public int RMB;
		public int Diamonds;
		public int GiveGold;
	}

	/// <summary>
	/// The gold packages table, Data/BillingPackages.txt beside the game: Channel, InShop
	/// (true/false), Identification, RMB, Diamonds and GiveGold.
	/// </summary>
	public static class BillingPackages {

		public static string path = Path.Combine (AppContext.BaseDirectory, "Data", "BillingPackages.txt");

		/// <summary>
		/// The packages of a channel whose InShop equals inShop, in file order, as a new list.
		/// </summary>
		public static List<BillingPackage> getByChannelInshops (string channel, bool inShop) {
			var ret = new List<BillingPackage> ();
			foreach (string[] cols in TabFile.rows (path)) {
				if (cols [0] == channel && bool.Parse (cols [1]) == inShop) {
					BillingPackage bp = new BillingPackage ();
					bp.Channel = cols [0];
					bp.InShop = inShop;
					bp.Identification = cols [2];
					bp.RMB = int.Parse (cols [3]);
					bp.Diamonds = int.Parse (cols [4]);
					bp.GiveGold = int.Parse (cols [5]);
					ret.Add (bp);
				}
			}
			return ret;
		}
	}
}
