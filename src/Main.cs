using System.Collections.Generic;
using UnityEngine;
using SeaGlobal;

/// <summary>
/// The game's start component: creates the states, enters the splash and runs the current state
/// every frame. It also keeps the stack of open screens, and runs on the game's thread what other
/// threads post.
/// </summary>
public class Main : MonoBehaviour {

	/// <summary>
	/// The open screens, the top one last; each with whether it hid the screen under it.
	/// </summary>
	static readonly List<KeyValuePair<NGUISeaPanel, bool>> topPanels = new List<KeyValuePair<NGUISeaPanel, bool>> ();

	void Start () {
		// The other states are made when the game first enters them (getInstanse); these three are
		// entered without it.
		GlobalMemoryVar.sSplash = AbstractState.getInstanse (GlobalMemoryVar.sSplash);
		GlobalMemoryVar.sRegist = AbstractState.getInstanse (GlobalMemoryVar.sRegist);
		GlobalMemoryVar.sNgui = AbstractState.getInstanse (GlobalMemoryVar.sNgui);
		GlobalMemoryVar.curStatus = GlobalMemoryVar.sSplash;
		GlobalMemoryVar.sSplash.before ();
	}

	static readonly List<System.Action> posted = new List<System.Action> ();

	/// <summary>
	/// Runs an action at the start of the next frame, on the game's thread: what a socket or timer
	/// thread asks of a screen goes through here.
	/// </summary>
	public static void post (System.Action action) {
		lock (posted) {
			posted.Add (action);
		}
	}

	void Update () {
		System.Action[] actions;
		lock (posted) {
			actions = posted.ToArray ();
			posted.Clear ();
		}
		foreach (System.Action action in actions) {
			action ();
		}
		GlobalMemoryVar.curStatus.update ();
	}

	public static void showTopPanel (NGUISeaPanel panel) {
		showTopPanel (panel, false, false);
	}

	/// <summary>
	/// Opens a screen on top. The screen under it is hidden until this one closes, unless keepUnder
	/// is set, as for a pop-up over its screen (isPop).
	/// </summary>
	public static void showTopPanel (NGUISeaPanel panel, bool keepUnder, bool isPop) {
		bool hideUnder = !keepUnder && topPanels.Count > 0;
		if (hideUnder) {
			topPanels [topPanels.Count - 1].Key.hidePanel ();
		}
		topPanels.Add (new KeyValuePair<NGUISeaPanel, bool> (panel, hideUnder));
		panel.showPanel ();
	}

	/// <summary>
	/// The top open screen; null when none is open.
	/// </summary>
	public static NGUISeaPanel topPanel () {
		return topPanels.Count > 0 ? topPanels [topPanels.Count - 1].Key : null;
	}

	/// <summary>
	/// Closes every open screen, opening none of those they hid.
	/// </summary>
	public static void hideAllPanels () {
		foreach (KeyValuePair<NGUISeaPanel, bool> p in topPanels) {
			p.Key.hidePanel ();
		}
		topPanels.Clear ();
	}

	/// <summary>
	/// Closes an open screen wherever it sits: the screen over it takes over what it hid.
	/// </summary>
	public static void hidePanel (NGUISeaPanel panel) {
		int i = topPanels.FindIndex (p => p.Key == panel);
		if (i == topPanels.Count - 1) {
			hideTopPanel ();
		} else if (i >= 0) {
			topPanels [i + 1] = new KeyValuePair<NGUISeaPanel, bool> (topPanels [i + 1].Key, topPanels [i].Value);
			topPanels.RemoveAt (i);
			panel.hidePanel ();
		}
	}

	/// <summary>
	/// Closes the top screen and opens again the one it hid.
	/// </summary>
	public static void hideTopPanel () {
		if (topPanels.Count == 0) {
			return;
		}
		KeyValuePair<NGUISeaPanel, bool> top = topPanels [topPanels.Count - 1];
		topPanels.RemoveAt (topPanels.Count - 1);
		top.Key.hidePanel ();
		if (top.Value) {
			topPanels [topPanels.Count - 1].Key.showPanel ();
		}
	}
}
