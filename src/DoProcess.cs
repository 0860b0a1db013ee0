using SeaGlobal;
using SeaPublic;

/// <summary>
/// What the game does as a whole: drop the player's data, leave the server and start over, keep
/// the connection alive.
/// </summary>
public static class DoProcess {

	/// <summary>
	/// Drops the signed-in player's data, the port state with it (made anew at the next sign-in).
	/// </summary>
	public static void releaseData () {
		YhEntity.yh = null;
		GlobalMemoryVar.sRun = null;
	}

	/// <summary>
	/// Closes the port's screens and pop-ups and both sockets, drops the player's data and goes back
	/// to the splash, which hides the port scene and connects again.
	/// </summary>
	public static void doExitGame () {
		Main.hideAllPanels ();
		NConfirm.self.hideWithEffect (false);
		NAlert.self.hideWithEffect (false);
		NPanelRunHead.hide ();
		NPanelRunTail.hide ();
		if (GlobalMemoryVar.seasocket != null) {
			GlobalMemoryVar.seasocket.close ();
			GlobalMemoryVar.seasocket = null;
		}
		if (GlobalMemoryVar.serversocket != null) {
			GlobalMemoryVar.serversocket.close ();
			GlobalMemoryVar.serversocket = null;
		}
		GlobalMemoryVar.newDisp = null;
		releaseData ();
		GlobalMemoryVar.curStatus.changeTo (GlobalMemoryVar.sSplash);
	}

	/// <summary>
	/// Tells the server the game is still there, every 20 s while the game's API stands.
	/// </summary>
	public static void doHeartbeat (object o) {
		if (G.net () != null) {
			G.net ().heartbeat ();
			TimerEx.schedule (doHeartbeat, null, 20000);
		}
	}

	/// <summary>
	/// The dock and building GlobalMemoryVar.buildingFeatures holds; 0 when it holds none.
	/// </summary>
	public static int featuresDockId, featuresBuildingId;

	/// <summary>
	/// True when GlobalMemoryVar.buildingFeatures holds the building of that dock; else asks the
	/// server for it (its answer fills it and refreshes the screens) and gives false.
	/// </summary>
	public static bool getBuildingInfor (int dockId, int buildingId) {
		if (featuresDockId == dockId && featuresBuildingId == buildingId && GlobalMemoryVar.buildingFeatures != null) {
			return true;
		}
		G.net ().getBuildingInfor (dockId, buildingId);
		NHotWheel.show (20000L);
		return false;
	}
}
