using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The running activities (SubActivity), as the server's data sends them; key 1 is the online
/// reward.
/// </summary>
public static class ActivityEntity {
	public static ArrayList all = new ArrayList ();

	public static SubActivity getByKey (int id) {
		foreach (SubActivity a in all) {
			if (a.id == id) {
				return a;
			}
		}
		return null;
	}

	public static ArrayList getAllExceptOnline () {
		ArrayList ret = new ArrayList ();
		foreach (SubActivity a in all) {
			if (a.id != 1) {
				ret.Add (a);
			}
		}
		return ret;
	}
}

/// <summary>
/// An activity: its rewards, as tasks, and whether one is ready to take.
/// </summary>
public class SubActivity {
	public int id;
	public List<SubRwInfo> content = new List<SubRwInfo> ();
	public bool isReward;
}
