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

	/// <summary>
	/// The tasks of a kind (主线任务, 支线任务, 每日任务), in the server's order.
	/// </summary>
	public static ArrayList getByType (string lx) {
		ArrayList ls = new ArrayList ();
		foreach (SubRwInfo rw in all) {
			if (rw.lx == lx) {
				ls.Add (rw);
			}
		}
		return ls;
	}
}

/// <summary>
/// A task: its state (zt: 0 open, 1 under way, 2 done and its reward not yet taken) and, for a
/// timed one, the milliseconds left (addtion); its kind (lx), name (mz), description (ms) and the
/// gold its reward gives (jl); where the task guide leads (zylx: TaskGuide.Fleet, TaskGuide.Silver, 0
/// none) and the ship type a fleet task asks for (jcid).
/// </summary>
public class SubRwInfo {
	public int id;
	public int zt;
	public long addtion;
	public string lx = string.Empty;
	public string mz = string.Empty;
	public string ms = string.Empty;
	public int jl;
	public int zylx;
	public int jcid;

	public bool isFinish () {
		return zt == 2;
	}
}
