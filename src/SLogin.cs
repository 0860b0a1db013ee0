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

	public override void onNetwork (int succ, String obj) {
		if (succ < 0) {
			NAlert.show (succ, obj, true);
		}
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
