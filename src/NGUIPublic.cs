using UnityEngine;

/// <summary>
/// What the screens share: icons, colours of a widget tree, toasts.
/// </summary>
public static class NGUIPublic {

	/// <summary>
	/// The text of a name as the game shows it (the names arrive as they are shown here).
	/// </summary>
	public static string ToJPString (string s) {
		return s;
	}

	/// <summary>
	/// The atlases name the captains' faces, the props' and the ports' icons by their ids.
	/// </summary>
	public static void setCaptainIcon (UISprite sprite, int iconID) {
		sprite.spriteName = iconID.ToString ();
	}

	public static void setPropIcon (UISprite sprite, int iconID) {
		sprite.spriteName = iconID.ToString ();
	}

	public static void setPortIcon (UISprite sprite, int dockID) {
		sprite.spriteName = dockID.ToString ();
	}

	/// <summary>
	/// The colour of every widget under t.
	/// </summary>
	public static void setUIObjColor (Transform t, Color color) {
		foreach (UIWidget w in t.gameObject.GetComponentsInChildren<UIWidget> (true)) {
			w.color = color;
		}
	}

	/// <summary>
	/// The alpha (0 to 1) of every widget under t.
	/// </summary>
	public static void setUIObjColorAlaph (Transform t, float alpha) {
		foreach (UIWidget w in t.gameObject.GetComponentsInChildren<UIWidget> (true)) {
			w.color.a = alpha;
		}
	}

	/// <summary>
	/// The name a chat message shows: the player's own for what they sent, else the sender's.
	/// </summary>
	public static string getSendOrRecvName (MsgItem m) {
		return m.uid == YhEntity.yh.id ? YhEntity.yh.mz : m.mz;
	}

	/// <summary>
	/// A chat message's text on its label, after the sender's name when withName.
	/// </summary>
	public static void setChatMsgStyle2 (UILabel label, MsgItem m, bool withName) {
		label.text = withName ? getSendOrRecvName (m) + ": " + m.msg : m.msg;
	}

	/// <summary>
	/// Shows a toast with msg, at height y; hand back the toast returned for the next one.
	/// </summary>
	public static NToast toast (NToast toast, string msg, float y = 0f) {
		NToast t = toast ?? NToast.self;
		t.show (msg, y);
		return t;
	}
}
