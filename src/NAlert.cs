using UnityEngine;

/// <summary>
/// A message with an OK button; OK closes it and calls the callback given with the message. show
/// may be called from any thread: the screen opens on the game thread (Main.post).
/// </summary>
public class NAlert : NGUISeaPanelPop {
	public static NAlert self;
	public UILabel LabelMsg;
	public GameObject ButtonOK;

	private ConfirmLogicDelegate onOk;

	public NAlert () {
		self = this;
	}

	public static void show (string msg) {
		show (0, msg, null, true);
	}

	public static void show (string msg, bool withEffect) {
		show (0, msg, null, withEffect);
	}

	/// <summary>
	/// code: the error code behind the message (negative), written to the log.
	/// </summary>
	public static void show (int code, string msg, bool withEffect) {
		show (code, msg, null, withEffect);
	}

	public static void show (int code, string msg, ConfirmLogicDelegate onOk, bool withEffect) {
		Main.post (() => self.open (code, msg, onOk, withEffect));
	}

	void open (int code, string msg, ConfirmLogicDelegate onOk, bool withEffect) {
		Debug.Log ("NAlert " + code + ": " + msg);
		this.onOk = onOk;
		showWithEffect (withEffect);
		LabelMsg.text = msg;
	}

	void OnClickButtonOK () {
		ConfirmLogicDelegate cb = onOk;
		onOk = null;
		hideWithEffect (true);
		if (cb != null) {
			cb (null);
		}
	}
}
