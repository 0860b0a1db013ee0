using System.Collections;

namespace SeaGlobal {
	/// <summary>
	/// Data kept between screens: the buildings of the current dock, by building id; a change of
	/// dock drops them.
	/// </summary>
	public static class Cache {
		public static Hashtable ccBuilding = new Hashtable ();
	}
}
