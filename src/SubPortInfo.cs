using System.Collections.Generic;

/// <summary>
/// One of the player's docks (ports). Times are file times (100 ns ticks), as the game compares
/// them with Utilities.GameNowTime().ToFileTime().
/// </summary>
public class SubPortInfo {
	public int dockID;
	public string dockName = string.Empty;
	// The union's name for the dock, and the union's own name.
	public string portMz = string.Empty;
	public string unionMz = string.Empty;
	public long silver;
	public long maxCapacity;
	// End of the protection (no fight), and what is left of it in milliseconds.
	public long endNoFightTime;
	public long protectTm;
	public bool isAttacking;
	// Marked for abandoning.
	public bool isDestroy;
	// The town's upgrade, the shipyard's build and the research queue.
	public SubQueueInfo upgradeQueue = new SubQueueInfo ();
	public SubQueueInfo createQueue = new SubQueueInfo ();
	public SubQueueInfo TechQueue = new SubQueueInfo ();
	// The level of each building of the dock.
	public List<SubBuildingBaseInfo> buildings = new List<SubBuildingBaseInfo> ();
}

/// <summary>
/// A work queue of a dock: the file time its work ends, 0 when idle.
/// </summary>
public class SubQueueInfo {
	public long finishTime;
}
