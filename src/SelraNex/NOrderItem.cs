namespace SelraNex {
	/// <summary>
	/// One payment order of the player: its id, date, gold and status (0 unpaid).
	/// </summary>
	public class NOrderItem {
		public int id;
		public string dat = string.Empty;
		public int gold;
		public int stat;
	}
}
