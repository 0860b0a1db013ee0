using UnityEngine;
using SeaGUI;

/// <summary>
/// Registration, first step: the new player's name. Next goes on to the second step.
/// </summary>
public class NPanelRegistStep1 : NGUISeaPanel {
	public static NPanelRegistStep1 self;
	public UIInput InputNick;
	public GameObject ButtonNext;

	public NPanelRegistStep1 () {
		self = this;
	}

	public void setUserNick (string nick) {
		InputNick.text = nick;
	}

	/// <summary>
	/// The name typed in.
	/// </summary>
	public string getUserNick () {
		return InputNick.text.Trim ();
	}

	void OnClickButtonNext () {
		if (getUserNick ().Length == 0) {
			NAlert.show (USWarnMsg.warnMsgNickNameIsNULL (), true);
			return;
		}
		hidePanel ();
		NPanelRegistStep2.self.showPanel ();
	}
}
