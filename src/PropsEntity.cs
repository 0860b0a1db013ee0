using System.Collections;
using SelraNex;

/// <summary>
/// The player's props (NPropItem), as the server's data sends them.
/// </summary>
public static class PropsEntity {
	/// <summary>
	/// The kinds of prop that teach a captain a main skill, a sub skill or a formation.
	/// </summary>
	public const int MainSkillBook = 2, SubSkillBook = 3, LineupBook = 4;

	public static ArrayList all = new ArrayList ();

	public static ArrayList getAll () {
		return all;
	}

	/// <summary>
	/// Takes the props of the list in: one already held (the same userDjid and id) gives way to it,
	/// a count of 0 drops it; the one taken in comes first, where the novice guide's staging looks.
	/// </summary>
	public static void sync (ArrayList list) {
		foreach (NPropItem p in list) {
			for (int i = all.Count - 1; i >= 0; i--) {
				if (((NPropItem)all [i]).userDjid == p.userDjid && ((NPropItem)all [i]).id == p.id) {
					all.RemoveAt (i);
				}
			}
			if (p.num > 0) {
				all.Insert (0, p);
			}
		}
	}

	public static ArrayList getMainSkill () {
		return getByType (MainSkillBook);
	}

	public static ArrayList getSubSkill () {
		return getByType (SubSkillBook);
	}

	public static ArrayList getLineup () {
		return getByType (LineupBook);
	}

	static ArrayList getByType (int type) {
		ArrayList ret = new ArrayList ();
		foreach (NPropItem p in all) {
			if (p.type == type) {
				ret.Add (p);
			}
		}
		return ret;
	}
}
