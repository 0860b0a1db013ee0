namespace SelraNex {
	/// <summary>
	/// One good of the market: its id, name, price in gold, description and icon.
	/// </summary>
	public class MarketItem {
		public int id;
		public string mz = string.Empty;
		public int gold;
		public string str = string.Empty;
		public int icon;
	}
}
