using System.Collections;
using UnityEngine;

/// <summary>
/// The port's mini chat (S_Port.chatMini_port): the chat messages as bubbles, the newest at the
/// bottom; a tap on one opens the full chat.
/// </summary>
public class NPanelChatMini : NGUISeaPanel {
	/// <summary>
	/// The chat messages (MsgItem) the server sent, oldest first.
	/// </summary>
	public static ArrayList msgs = new ArrayList ();
	public Transform parentOfCell;
	public GameObject prefChatCell;

	public override void showPanel () {
		showWithEffect (false);
		refresh ();
	}

	/// <summary>
	/// Lays the chat messages out again, each above the newer; the list may be dragged their height.
	/// </summary>
	public void refresh () {
		for (int i = parentOfCell.childCount - 1; i >= 0; i--) {
			NGUITools.Destroy (parentOfCell.GetChild (i).gameObject);
		}
		float anchor = 0f;
		for (int i = msgs.Count - 1; i >= 0; i--) {
			GameObject go = (GameObject)Instantiate (prefChatCell);
			go.name = "ChatCell" + (msgs.Count - 1 - i).ToString ("000");
			go.transform.parent = parentOfCell;
			NGUITools.SetActive (go, true);
			anchor = go.GetComponent<NLabelChatMsgCell> ().init ((MsgItem)msgs [i], anchor, onClickCell);
		}
		NPanelChatFullScreen.moveRect = new Rect (0f, -anchor, 0f, anchor);
	}

	void onClickCell (object cell) {
		Main.showTopPanel (NPanelChatFullScreen.self);
	}
}
