using System.Collections;
using SelraNex;

/// <summary>
/// The voyages (VoyageItem) of the player's captains and those of other players heading at the
/// player's docks, as the server's data sends them.
/// </summary>
public static class VoyagesEntity {
	public static ArrayList all = new ArrayList ();

	/// <summary>
	/// The voyages of other players against the player.
	/// </summary>
	public static ArrayList getEnemyAll () {
		ArrayList ret = new ArrayList ();
		foreach (VoyageItem v in all) {
			if (v.yhid1 != YhEntity.yh.id) {
				ret.Add (v);
			}
		}
		return ret;
	}

	public static bool isHadVoyage () {
		return all.Count > getEnemyAll ().Count;
	}

	/// <summary>
	/// Whether a voyage of the player has a fight.
	/// </summary>
	public static bool isHadFight () {
		foreach (VoyageItem v in all) {
			if (v.yhid1 == YhEntity.yh.id && v.fightId > 0) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Puts each voyage in, in place of the one of the same captain.
	/// </summary>
	public static void sync (ArrayList list) {
		foreach (VoyageItem v in list) {
			VoyageItem old = getSelfByKey (v.captainId);
			if (old != null) all.Remove (old);
			all.Add (v);
		}
	}

	public static VoyageItem getSelfByKey (int captainId) {
		foreach (VoyageItem v in all) {
			if (v.yhid1 == YhEntity.yh.id && v.captainId == captainId) return v;
		}
		return null;
	}

	public static bool isUnderFire () {
		return getEnemyAll ().Count > 0;
	}
}
