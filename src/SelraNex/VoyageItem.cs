namespace SelraNex {
	/// <summary>
	/// A voyage: a captain's fleet from one player's dock (yhid1, mtid1) to another's (yhid2,
	/// mtid2); fightId names its fight once there is one.
	/// </summary>
	public class VoyageItem {
		public int captainId;
		public int yhid1;
		public int yhid2;
		public int mtid2;
		public int fightId;
		public int state;
		public string captainMz = string.Empty;
		public int lvl;
		public int mtid1;
		public string mtmz1 = string.Empty;
		public string departureTime = string.Empty;
		public string yhmz1 = string.Empty;
		public string yhmz2 = string.Empty;
		public string mtmz2 = string.Empty;
		public int tonnage;
		public string arriveTime = string.Empty;
		public int routeId;
		public int type;
		public int cmd;
	}
}
