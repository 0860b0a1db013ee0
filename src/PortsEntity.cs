using System.Collections;

/// <summary>
/// The player's docks (SubPortInfo), as the server's data sends them.
/// </summary>
public static class PortsEntity {
	public static ArrayList all = new ArrayList ();

	public static ArrayList getAll () {
		return all;
	}

	public static SubPortInfo getByKey (int dockID) {
		foreach (SubPortInfo p in all) {
			if (p.dockID == dockID) {
				return p;
			}
		}
		return null;
	}

	/// <summary>
	/// Whether a dock of the player is being attacked.
	/// </summary>
	public static bool isUnderFire () {
		foreach (SubPortInfo p in all) {
			if (p.isAttacking) {
				return true;
			}
		}
		return false;
	}
}
