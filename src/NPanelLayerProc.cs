/// <summary>
/// Screen layer helpers.
/// </summary>
public static class NPanelLayerProc {

	/// <summary>
	/// Closes the top screen at once, without its effect.
	/// </summary>
	public static void hideTopPanelImmed () {
		NGUISeaPanel top = Main.topPanel ();
		Main.hideTopPanel ();
		if (top != null) {
			top.hideWithEffect (false);
		}
	}
}
