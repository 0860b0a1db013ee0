using System.Collections;

namespace SelraNex
{
	/// <summary>
	/// An equipment piece: its attributes by name, the captain wearing it and its strengthening.
	/// </summary>
	public class NEquipItem {
		public int id;
		public string mz = string.Empty;
		public Hashtable attr;
		public int bodyId;
		public int captainId;
		public int quality;
		public int lv;
		public int strongNum;
	}
}
