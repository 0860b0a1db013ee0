using System;
using SeaGlobal;
using SeaPublic;

/// <summary>
/// The state while a screen is open over the port (a building, the port list, voyages, mails):
/// the port takes no taps. When the last open screen closes, the game goes back to the port state.
/// </summary>
public class SNgui : AbstractState {

	public override void update () {
		if (Main.topPanel () == null) {
			changeTo (GlobalMemoryVar.sRun);
		}
	}

	public override AState.state state () {
		return AState.state.NGUI;
	}

	public override void onNetwork (int succ, String obj) {
		NHotWheel.hide ();
		if (succ < 0) {
			NAlert.show (succ, obj, true);
		}
	}

	public override void before () {
	}

	public override void after () {
	}

	public override int init () {
		return 0;
	}
}
