namespace SeaGlobal {
	/// <summary>
	/// Switches of the running game that screens read and set.
	/// </summary>
	public static class GlobalControlVar {
		/// <summary>
		/// Whether the horn (world broadcast) marquee plays; the settings screen switches it.
		/// </summary>
		public static bool IsHornOpen = true;

		/// <summary>
		/// The scene being shown: 0 before any, then the number each state sets (the splash sets 1).
		/// </summary>
		public static int currScene = 0;

		/// <summary>
		/// Whether the screen follows the device into landscape; the game runs in portrait.
		/// </summary>
		public static bool isCanChangeOrientation = false;

		/// <summary>
		/// True while the new player's tutorial runs.
		/// </summary>
		public static bool isNoviceGuide = false;

		/// <summary>
		/// True while a task guide leads the player.
		/// </summary>
		public static bool isTaskGuide = false;
	}
}
