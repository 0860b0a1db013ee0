namespace SeaGlobal {
	/// <summary>
	/// Short ways to the game's services.
	/// </summary>
	public static class G {
		/// <summary>
		/// The game server's API.
		/// </summary>
		public static CallOceanImp net () {
			return GlobalMemoryVar.newDisp;
		}
	}
}
