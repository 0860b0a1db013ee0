using System.Collections;

/// <summary>
/// The player's captains (SubCaptain), as the server's data sends them.
/// </summary>
public static class CaptainsEntity {
	public static ArrayList all = new ArrayList ();

	public static ArrayList getAll () {
		return all;
	}

	/// <summary>
	/// The captain that sails by default (mrcc), else the first; null without captains.
	/// </summary>
	public static SubCaptain defaultCaptain {
		get {
			foreach (SubCaptain c in all) {
				if (c.mrcc) {
					return c;
				}
			}
			return all.Count > 0 ? (SubCaptain)all [0] : null;
		}
	}
}

/// <summary>
/// A captain of the player: face, level and experience, the dock it lies at, and whether it sails
/// by default (默认出船).
/// </summary>
public class SubCaptain {
	public int captainID;
	public int iconID;
	public int dockId;
	public int lev;
	public long experience;
	public long nextExperience;
	public bool mrcc;
	public int stat;
	public SubMarine marine;
	public SubSkill mainSkill;
	public SubSkill subSkill;
	public SubSkill lineup;
}
