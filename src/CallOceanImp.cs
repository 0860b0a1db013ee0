using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Net;
using SeaGlobal;
using SelraNex;

/// <summary>
/// The game server's API. Its request methods build a message (the request's name under key 0, the
/// fields under the keys of their names, USocket.key) and send it on the channel; the server
/// answers with a message of the same name, or pushes one of its own. dispatch hands each incoming
/// message to the handler on + its name (getFwqList to onGetFwqList), which fills the entities and
/// raises the flags the states and screens act on in their Update.
/// </summary>
public class CallOceanImp {
	TcpChannel channel;

	public CallOceanImp (TcpChannel channel) {
		this.channel = channel;
	}

	/// <summary>
	/// A message: its name, then field name, value, field name, value ...
	/// </summary>
	public static NewMap message (string name, params object[] fields) {
		NewMap msg = NewMap.create (0, USocket.key (name));
		for (int i = 0; i + 1 < fields.Length; i += 2) {
			msg.put (USocket.key ((string)fields [i]), fields [i + 1]);
		}
		return msg;
	}

	void send (string name, params object[] fields) {
		channel.send (message (name, fields));
	}

	public void login (int uid, string password) {
		send ("login", "uid", uid, "password", password, "platformUser", GlobalMemoryVar.platformUser, "deviceToken", GlobalMemoryVar.deviceToken);
	}

	public void heartbeat () {
		send ("heartbeat");
	}

	public void changeDeviceToken (string token) {
		send ("changeDeviceToken", "token", token);
	}

	public void deleteMySelf () {
		send ("deleteMySelf");
	}

	#region replies and pushes
	static Dictionary<int, MethodInfo> handlers;

	/// <summary>
	/// Hands a message to its handler; a message that has none is dropped.
	/// </summary>
	public static void dispatch (NewMap msg) {
		if (handlers == null) {
			var found = new Dictionary<int, MethodInfo> ();
			foreach (MethodInfo m in typeof (CallOceanImp).GetMethods (BindingFlags.Static | BindingFlags.Public)) {
				ParameterInfo[] ps = m.GetParameters ();
				if (m.Name.StartsWith ("on") && ps.Length == 1 && ps [0].ParameterType == typeof (NewMap)) {
					found [USocket.key (char.ToLowerInvariant (m.Name [2]) + m.Name.Substring (3))] = m;
				}
			}
			handlers = found;
		}
		MethodInfo handler;
		if (handlers.TryGetValue (msg.getInt (0), out handler)) {
			handler.Invoke (null, new object[] { msg });
		}
	}

	static int code (NewMap msg) {
		return msg.getInt (USocket.key ("code"));
	}

	static string text (NewMap msg) {
		return msg.getString (USocket.key ("msg"));
	}

	/// <summary>
	/// The server list: the login screen shows it.
	/// </summary>
	public static void onGetFwqList (NewMap msg) {
		var list = new List<FwqItem> ();
		foreach (Hashtable map in msg.getList (USocket.key ("list"))) {
			list.Add (FwqItem.parse (map));
		}
		GlobalMemoryVar.servers = list.ToArray ();
		NPanelLoginServers.self.onServerList ();
	}

	/// <summary>
	/// A new player's account: kept on this device, then the registration goes on to sign-in.
	/// </summary>
	public static void onRegister (NewMap msg) {
		if (code (msg) < 0) {
			GlobalMemoryVar.curStatus.onNetwork (code (msg), text (msg));
			return;
		}
		SLogin.saveAccount (msg.getInt (USocket.key ("uid")), msg.getString (USocket.key ("password")), msg.getString (USocket.key ("mz")));
		SRegist.isRegisted = true;
	}

	public static void onLogin (NewMap msg) {
		if (code (msg) < 0) {
			GlobalMemoryVar.curStatus.onNetwork (code (msg), text (msg));
			return;
		}
		SLogin.isLogined = true;
	}

	/// <summary>
	/// The player's data, sent after sign-in and whenever it changes.
	/// </summary>
	public static void onSync (NewMap msg) {
		NewMap yh = msg.getNewMap (USocket.key ("yh"));
		if (yh != null && yh.Count > 0) {
			YhEntity.yh = Records.parse<Yh> (yh);
		}
	}
	#endregion
}
