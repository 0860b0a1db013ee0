using System;
using UnityEngine;
using SeaGlobal;
using SeaPublic;

/// <summary>
/// Sign-in state: signs the account kept on this device in on the chosen server; once the server
/// has answered, the game goes on to the port scene and state.
/// </summary>
public class SLogin : AbstractState {
	public static volatile bool isLogined;

	private bool isDoBefore;

	/// <summary>
	/// Whether this device keeps an account, and the keeping of one.
	/// </summary>
	public static bool hasAccount () {
		return PlayerPrefs.GetInt ("uid", 0) != 0;
	}

	public static void saveAccount (int uid, string password, string nick) {
		PlayerPrefs.SetInt ("uid", uid);
		PlayerPrefs.SetString ("password", password);
		PlayerPrefs.SetString ("nick", nick);
		PlayerPrefs.Save ();
	}

	public override void update () {
		if (isDoBefore) {
			before ();
			isDoBefore = false;
		}
		if (isLogined) {
			isLogined = false;
			NHotWheel.hide ();
			Utilities.changeScene (2);
			GlobalMemoryVar.sRun = AbstractState.getInstanse (GlobalMemoryVar.sRun);
			GlobalMemoryVar.curStatus.changeTo (GlobalMemoryVar.sRun);
		}
	}

	public override AState.state state () {
		return AState.state.LOGIN;
	}

	/// <summary>
	/// A refused sign-in: the wheel hides, and the alert's OK closes the game's socket and goes back
	/// to the server list, whose Enter connects anew.
	/// </summary>
	public override void onNetwork (int succ, String obj) {
		if (succ < 0) {
			NHotWheel.hide ();
			NAlert.show (succ, obj, backToServers, true);
		}
	}

	void backToServers (object o) {
		GlobalMemoryVar.seasocket.close ();
		GlobalMemoryVar.curStatus.changeTo (GlobalMemoryVar.sStart);
	}

	public override void before () {
		if (!isDoBefore) {
			isDoBefore = true;
			return;
		}
		NHotWheel.show (GlobalMemoryVar._netTimeOutLimit);
		G.net ().login (PlayerPrefs.GetInt ("uid", 0), PlayerPrefs.GetString ("password", string.Empty));
	}

	public override void after () {
	}

	public override int init () {
		return 0;
	}
}
