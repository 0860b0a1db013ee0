namespace SelraNex {
	/// <summary>
	/// A prop the player holds: userDjid its own id, id the catalogue id (for a skill or formation
	/// book the Jn or Zx id it teaches), type its kind (PropsEntity), mz its name, str its
	/// description, num how many, effect what using it does.
	/// </summary>
	public class NPropItem {
		public int userDjid;
		public int id;
		public int type;
		public string mz = string.Empty;
		public string str = string.Empty;
		public int num;
		public string effect = string.Empty;
	}
}
