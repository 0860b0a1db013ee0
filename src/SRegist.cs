using System;
using SeaGlobal;
using SeaPublic;

/// <summary>
/// Registration state: the two registration screens ask for the new player's name and looks
/// (NPanelRegistStep1 and 2), Request.Register sends them; once the server has made the account,
/// the game signs it in.
/// </summary>
public class SRegist : AbstractState {
	public static volatile bool isRegisted;

	private bool isDoBefore;

	public override void update () {
		if (isDoBefore) {
			before ();
			isDoBefore = false;
		}
		if (isRegisted) {
			isRegisted = false;
			NHotWheel.hide ();
			GlobalMemoryVar.sLogin = AbstractState.getInstanse (GlobalMemoryVar.sLogin);
			GlobalMemoryVar.curStatus.changeTo (GlobalMemoryVar.sLogin);
		}
	}

	public override AState.state state () {
		return AState.state.REGIST;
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
		NPanelRegistStep1.self.showPanel ();
	}

	public override void after () {
		NPanelRegistStep1.self.hidePanel ();
		NPanelRegistStep2.self.hidePanel ();
	}

	public override int init () {
		return 0;
	}
}
