using UnityEngine;

/// <summary>
/// A question with OK and cancel buttons; each closes it and calls its callback with its
/// parameter. show and refresh may be called from any thread: the screen changes on the game
/// thread (Main.post).
/// </summary>
public class NConfirm : NGUISeaPanelPop {
	public static NConfirm self;
	public UILabel LabelMsg;
	public GameObject ButtonOK;
	public GameObject ButtonCancel;

	private ConfirmLogicDelegate onOk;
	private object okParam;
	private ConfirmLogicDelegate onCancel;
	private object cancelParam;

	public NConfirm () {
		self = this;
	}

	public static void show (string msg, ConfirmLogicDelegate onOk) {
		show (msg, onOk, null, null, null, true);
	}

	public static void show (string msg, ConfirmLogicDelegate onOk, object okParam, bool withEffect) {
		show (msg, onOk, okParam, null, null, withEffect);
	}

	public static void show (string msg, ConfirmLogicDelegate onOk, object okParam, ConfirmLogicDelegate onCancel, object cancelParam, bool withEffect) {
		Main.post (() => self.open (msg, onOk, okParam, onCancel, cancelParam, withEffect));
	}

	/// <summary>
	/// New message and callbacks, for a confirm that leads to another (the OK callback of the first
	/// calls it); the confirm opens again if it has closed.
	/// </summary>
	public static void refresh (string msg, ConfirmLogicDelegate onOk, object okParam, ConfirmLogicDelegate onCancel, object cancelParam, bool withEffect) {
		Main.post (() => self.open (msg, onOk, okParam, onCancel, cancelParam, withEffect && !self.gameObject.active));
	}

	void open (string msg, ConfirmLogicDelegate onOk, object okParam, ConfirmLogicDelegate onCancel, object cancelParam, bool withEffect) {
		this.onOk = onOk;
		this.okParam = okParam;
		this.onCancel = onCancel;
		this.cancelParam = cancelParam;
		showWithEffect (withEffect);
		LabelMsg.text = msg;
	}

	void OnClickButtonOK () {
		close (onOk, okParam);
	}

	void OnClickButtonCancel () {
		close (onCancel, cancelParam);
	}

	void close (ConfirmLogicDelegate cb, object param) {
		onOk = null;
		onCancel = null;
		hideWithEffect (true);
		if (cb != null) {
			cb (param);
		}
	}
}
