using System;
using UnityEngine;
using Net;
using SeaGlobal;
using SelraNex;

/// <summary>
/// The server list and sign-in. When the list arrives (onServerList, from the socket thread) the
/// screen opens on the game thread with one cell per server; the last server entered
/// (preServerID) is preselected, else the first. A tap on a cell selects its server; the enter
/// button connects to it, then the start state goes on to sign-in or registration.
/// </summary>
public class NPanelLoginServers : NGUISeaPanel {
	public static NPanelLoginServers self;
	public static int preServerID = -1;

	public UILabel LabelClientName;
	public UIGrid GridServers;
	// The cell copied for each server; it stays hidden itself.
	public NServerCell ServerCell;
	public GameObject ButtonEnter;

	public NPanelLoginServers () {
		self = this;
	}

	/// <summary>
	/// GlobalMemoryVar.servers has arrived: the wait is over and the list opens.
	/// </summary>
	public void onServerList () {
		Main.post (() => {
			if (GlobalMemoryVar.curStatus == GlobalMemoryVar.sStart) {
				NHotWheel.hide ();
				showPanel ();
			}
		});
	}

	public override void showPanel () {
		showWithEffect (true);
		NGUITools.SetActive (ServerCell.gameObject, false);
		refreshPanel (null);
	}

	public override void refreshPanel (object obj) {
		FwqItem[] servers = GlobalMemoryVar.servers;
		resetList (GridServers, ServerCell.gameObject, servers, typeof (NServerCell), initCell);
		FwqItem sel = Array.Find (servers, s => GlobalMemoryVar.selectedServer != null && s.id == GlobalMemoryVar.selectedServer.id)
			?? Array.Find (servers, s => s.id == preServerID)
			?? (servers.Length > 0 ? servers [0] : null);
		select (sel);
	}

	void initCell (GameObject cell, object content) {
		NServerCell c = cell.GetComponent<NServerCell> ();
		c.server = (FwqItem)content;
		c.LabelName.text = c.server.name;
	}

	/// <summary>
	/// Selects a server and marks its cell.
	/// </summary>
	public void select (FwqItem server) {
		GlobalMemoryVar.selectedServer = server;
		foreach (NServerCell c in GridServers.GetComponentsInChildren<NServerCell> ()) {
			c.CheckSelected.isChecked = server != null && c.server == server;
		}
	}

	void OnClickButtonEnter () {
		FwqItem server = GlobalMemoryVar.selectedServer;
		if (server == null) {
			return;
		}
		preServerID = server.id;
		PlayerPrefs.SetInt ("preServerID", server.id);
		PlayerPrefs.Save ();
		NHotWheel.show (GlobalMemoryVar._netTimeOutLimit);
		GlobalMemoryVar.seasocket = new USocket (server.host, server.port);
		GlobalMemoryVar.seasocket.connectAsync (onConnected);
	}

	/// <summary>
	/// On the socket thread: the game's API on the new socket, then sign-in when this device keeps
	/// an account, else registration.
	/// </summary>
	static void onConnected (object o) {
		GlobalMemoryVar.newDisp = new CallOceanImp (new SeaChannel ());
		SStart.nick = PlayerPrefs.GetString ("nick", string.Empty);
		if (SLogin.hasAccount ()) {
			SStart.isGotoLogin = true;
		} else {
			SStart.isGotoRegist = true;
		}
	}
}
