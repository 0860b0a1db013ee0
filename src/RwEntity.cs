using System.Collections;

/// <summary>
/// The player's tasks (任务, SubRwInfo), as the server's data sends them.
/// </summary>
public static class RwEntity {
	public static ArrayList all = new ArrayList ();

	/// <summary>
	/// Whether a task waits for its reward to be taken.
	/// </summary>
	public static bool hadFinishTask () {
		foreach (SubRwInfo rw in all) {
			if (rw.isFinish ()) {
				return true;
			}
		}
		return false;
	}
}

/// <summary>
/// A task: its state (zt: 0 open, 1 under way, 2 done and its reward not yet taken) and, for a
/// timed one, the milliseconds left (addtion).
/// </summary>
public class SubRwInfo {
	public int id;
	public int zt;
	public long addtion;

	public bool isFinish () {
		return zt == 2;
	}
}
