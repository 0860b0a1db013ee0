using System.Collections;

/// <summary>
/// The market's goods (SelraNex.MarketItem) by tab, as the server's markets answer sends them.
/// </summary>
public static class MarketEntity {
	public static ArrayList hots = new ArrayList ();
	public static ArrayList captains = new ArrayList ();
	public static ArrayList boxs = new ArrayList ();
	public static ArrayList others = new ArrayList ();
	public static bool hadContent;
}
