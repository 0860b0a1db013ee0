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

	/// <summary>
	/// Buys protection for a dock with gold.
	/// </summary>
	public void buyShield (int dockID) {
		send ("buyShield", "dockID", dockID);
	}

	/// <summary>
	/// Moves the player to another of their docks.
	/// </summary>
	public void changeCurrentDock (int dockID) {
		send ("changeCurrentDock", "dockID", dockID);
	}

	/// <summary>
	/// All of a dock's information.
	/// </summary>
	public void getPortInfor (int dockID) {
		send ("getPortInfor", "dockID", dockID);
	}

	public void changeDockMz (int dockID, string mz) {
		send ("changeDockMz", "dockID", dockID, "mz", mz);
	}

	/// <summary>
	/// isAbandon: 0 marks the dock for abandoning, 1 keeps it.
	/// </summary>
	public void abandonedPort (int dockID, int isAbandon) {
		send ("abandonedPort", "dockID", dockID, "isAbandon", isAbandon);
	}

	/// <summary>
	/// Collects the silver of the player's other docks into this one.
	/// </summary>
	public void transportSilver (int dockID) {
		send ("transportSilver", "dockID", dockID);
	}

	/// <summary>
	/// Enlarges a dock's silver store.
	/// </summary>
	public void spaceExpansion (int dockID) {
		send ("spaceExpansion", "dockID", dockID);
	}

	/// <summary>
	/// What a building of a dock holds (the dockyard, 4: its ships).
	/// </summary>
	public void getBuildingInfor (int dockID, int buildingID) {
		send ("getBuildingInfor", "dockID", dockID, "buildingID", buildingID);
	}

	/// <summary>
	/// Puts count ships of type shipId in the captain's fleet slot pos; 0 empties the slot.
	/// </summary>
	public void assemblyShip (int captainId, int pos, int shipId, int count) {
		send ("assemblyShip", "captainId", captainId, "pos", pos, "shipId", shipId, "count", count);
	}

	/// <summary>
	/// The server fills a slot of the captain's fleet with as many ships of type shipId as fit.
	/// </summary>
	public void autoAssemblyShip (int captainId, int shipId) {
		send ("autoAssemblyShip", "captainId", captainId, "shipId", shipId);
	}

	/// <summary>
	/// Uses the player's prop userDjid on the captain (a skill or formation book teaches it).
	/// </summary>
	public void useProp (int captainId, int userDjid) {
		send ("useProp", "captainId", captainId, "userDjid", userDjid);
	}

	#region market and payments
	/// <summary>
	/// The market's goods, by tab.
	/// </summary>
	public void markets () {
		send ("markets");
	}

	/// <summary>
	/// Buys num of a market good with gold.
	/// </summary>
	public void buyGood (int id, int num) {
		send ("buyGood", "id", id, "num", num);
	}

	/// <summary>
	/// A payment order of money (RMB) on a channel; time is the client's file time.
	/// </summary>
	public void createOrder (string channel, long time, double money) {
		send ("createOrder", "channel", channel, "time", time, "money", money);
	}

	/// <summary>
	/// A page of the player's orders: mod true all of them, false the closed ones.
	/// </summary>
	public void getOrders (bool mod, int page, int size) {
		send ("getOrders", "mod", mod, "page", page, "size", size);
	}

	/// <summary>
	/// Credits a store purchase (its receipt) to the player.
	/// </summary>
	public void paymentCharge (bool isSandbox, string time, string productId, string receipt, int quantity) {
		send ("paymentCharge", "isSandbox", isSandbox, "time", time, "productId", productId, "receipt", receipt, "quantity", quantity);
	}

	/// <summary>
	/// Credits a QQ payment (its result) to the player.
	/// </summary>
	public void qqCharge (bool isSandbox, string time, string saveNum, string result) {
		send ("qqCharge", "isSandbox", isSandbox, "time", time, "saveNum", saveNum, "result", result);
	}
	#endregion

	/// <summary>
	/// Takes the reward of a finished task.
	/// </summary>
	public void getRwReward (int rwid) {
		send ("getRwReward", "rwid", rwid);
	}

	/// <summary>
	/// Exchanges an invitation code (CD key) for what it gives.
	/// </summary>
	public void exchangeCdKey (string code) {
		send ("exchangeCdKey", "code", code);
	}

	/// <summary>
	/// The novice guide's steps done (Yh.xsbz).
	/// </summary>
	public void changeXsbz (int xsbz) {
		send ("changeXsbz", "xsbz", xsbz);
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
		// The dockyard's ships are asked for anew after a sign-in.
		DoProcess.featuresDockId = 0;
		// Raised on the game thread after the sync's data sent before it is filled: the port is made from it.
		Main.post (() => SLogin.isLogined = true);
	}

	/// <summary>
	/// The player's data, sent after sign-in and after each change; the entities take it on the
	/// game thread, before the answer of the request that changed it.
	/// </summary>
	public static void onSync (NewMap msg) {
		Main.post (() => fill (msg));
	}

	/// <summary>
	/// Fills the entities of the fields the message has.
	/// </summary>
	static void fill (NewMap msg) {
		NewMap yh = msg.getNewMap (USocket.key ("yh"));
		if (yh != null && yh.Count > 0) {
			YhEntity.yh = Records.parse<Yh> (yh);
		}
		if (has (msg, "curDockID")) GlobalMemoryVar.curDockID = msg.getInt (USocket.key ("curDockID"));
		if (has (msg, "ports")) PortsEntity.all = Records.list<SubPortInfo> (msg.getList (USocket.key ("ports")));
		if (has (msg, "captains")) CaptainsEntity.all = Records.list<SubCaptain> (msg.getList (USocket.key ("captains")));
		if (has (msg, "voyages")) VoyagesEntity.all = Records.list<VoyageItem> (msg.getList (USocket.key ("voyages")));
		if (has (msg, "rw")) RwEntity.all = Records.list<SubRwInfo> (msg.getList (USocket.key ("rw")));
		if (has (msg, "activities")) ActivityEntity.all = Records.list<SubActivity> (msg.getList (USocket.key ("activities")));
		if (has (msg, "props")) PropsEntity.all = Records.list<NPropItem> (msg.getList (USocket.key ("props")));
		if (has (msg, "mailNum")) GlobalMemoryVar.mailNum = msg.getInt (USocket.key ("mailNum"));
		if (has (msg, "chats")) NPanelChatMini.msgs = Records.list<MsgItem> (msg.getList (USocket.key ("chats")));
		if (has (msg, "scoreUrl")) GlobalMemoryVar.ScoreUrl = msg.getString (USocket.key ("scoreUrl"));
		if (has (msg, "notices")) GlobalMemoryVar.notices = (string[])msg.getList (USocket.key ("notices")).ToArray (typeof (string));
	}

	static bool has (NewMap msg, string field) {
		return msg.ContainsKey (USocket.key (field));
	}

	/// <summary>
	/// The answer of a request of the port: a failure goes to the state's onNetwork (the wheel
	/// hides, an alert tells); success runs done on the game thread, after the wheel hides.
	/// </summary>
	static void answered (NewMap msg, Action done) {
		if (code (msg) < 0) {
			GlobalMemoryVar.curStatus.onNetwork (code (msg), text (msg));
			return;
		}
		Main.post (() => {
			NHotWheel.hide ();
			done ();
		});
	}

	public static void onBuyShield (NewMap msg) {
		answered (msg, () => NPanelRunHead.self.refreshPanel (null));
	}

	/// <summary>
	/// The player is at the other dock: its information is asked for, whose answer closes the
	/// port list.
	/// </summary>
	public static void onChangeCurrentDock (NewMap msg) {
		answered (msg, () => {
			GlobalMemoryVar.curDockID = msg.getInt (USocket.key ("dockID"));
			G.net ().getPortInfor (GlobalMemoryVar.curDockID);
			NHotWheel.show (20000);
		});
	}

	public static void onGetPortInfor (NewMap msg) {
		answered (msg, () => {
			SubPortInfo port = Records.parse<SubPortInfo> (msg.getMap (USocket.key ("port")));
			int i = PortsEntity.all.IndexOf (PortsEntity.getByKey (port.dockID));
			if (i >= 0) PortsEntity.all [i] = port;
			NPanelRunHead.self.refreshPanel (null);
			NPanelPortList.self.OnGetPortInfor ();
		});
	}

	public static void onChangeDockMz (NewMap msg) {
		answered (msg, () => {
			NPanelPortManage.self.requestOK ();
			NPanelPortManage.self.onSpaceExpansion ();
			NPanelPortList.self.refreshPanel (null);
			NPanelRunHead.self.refreshPanel (null);
		});
	}

	public static void onAbandonedPort (NewMap msg) {
		answered (msg, () => {
			if (msg.getInt (USocket.key ("isAbandon")) == 0) {
				NPanelPortManage.self.onAbandonedPortOK (text (msg));
			}
			NPanelPortList.self.refreshPanel (null);
		});
	}

	public static void onTransportSilver (NewMap msg) {
		answered (msg, () => {
			NPanelRunHead.refreshRsc ();
			NPanelPortList.self.refreshPanel (null);
		});
	}

	public static void onSpaceExpansion (NewMap msg) {
		answered (msg, () => {
			NPanelPortManage.self.onSpaceExpansion ();
			NPanelRunHead.refreshRsc ();
			NPanelPortList.self.refreshPanel (null);
		});
	}

	public static void onGetBuildingInfor (NewMap msg) {
		answered (msg, () => {
			SubDockyardFeature f = new SubDockyardFeature ();
			f.shipList = Records.list<SubProductInfor> (msg.getList (USocket.key ("shipList")));
			f.strongList = Records.list<SubProductInfor> (msg.getList (USocket.key ("strongList")));
			GlobalMemoryVar.buildingFeatures = f;
			DoProcess.featuresDockId = msg.getInt (USocket.key ("dockID"));
			DoProcess.featuresBuildingId = msg.getInt (USocket.key ("buildingID"));
			NPanelCaptainManageSelectShip.self.refreshPanel (null);
		});
	}

	#region market and payments
	public static void onMarkets (NewMap msg) {
		answered (msg, () => {
			MarketEntity.hots = Records.list<MarketItem> (msg.getList (USocket.key ("hots")));
			MarketEntity.captains = Records.list<MarketItem> (msg.getList (USocket.key ("captains")));
			MarketEntity.boxs = Records.list<MarketItem> (msg.getList (USocket.key ("boxs")));
			MarketEntity.others = Records.list<MarketItem> (msg.getList (USocket.key ("others")));
			MarketEntity.hadContent = true;
			NPanelMarket.self.onMarketResultOK ();
		});
	}

	/// <summary>
	/// The fleet changed: the dockyard's counts are asked for anew at the next ship choice.
	/// </summary>
	public static void onAssemblyShip (NewMap msg) {
		answered (msg, () => {
			DoProcess.featuresDockId = 0;
			NPanelCaptainManageMarine.self.refreshPanel (null);
		});
	}

	public static void onAutoAssemblyShip (NewMap msg) {
		onAssemblyShip (msg);
	}

	/// <summary>
	/// The captain's new skill or formation (type 0 main skill, 1 sub skill, 2 formation).
	/// </summary>
	public static void onUseProp (NewMap msg) {
		answered (msg, () => {
			SubCaptain cp = null;
			foreach (SubCaptain c in CaptainsEntity.getAll ()) {
				if (c.captainID == msg.getInt (USocket.key ("captainId"))) cp = c;
			}
			NPanelCaptainManageSkill.self.setInitData (cp, Records.parse<SubSkill> (msg.getMap (USocket.key ("skill"))), msg.getInt (USocket.key ("type")));
			NPanelCaptainManageSkill.self.refreshPanel (null);
			NPanelCaptainManageMarine.self.refreshPanel (null);
		});
	}

	/// <summary>
	/// A refused purchase tells its reason through the charge prompt.
	/// </summary>
	public static void onBuyGood (NewMap msg) {
		Main.post (() => {
			if (code (msg) < 0) {
				NHotWheel.hide ();
				NPanelMarketBuy.self.OnBuyGoodFail (text (msg));
			} else {
				NPanelMarketBuy.self.OnBuyGoodSuccess ();
				NPanelRunHead.self.refreshPanel (null);
			}
		});
	}

	/// <summary>
	/// The order goes to the screen that asked for it: the pay type screen, else the payment one.
	/// </summary>
	public static void onCreateOrder (NewMap msg) {
		answered (msg, () => {
			int id = msg.getInt (USocket.key ("id")), gold = msg.getInt (USocket.key ("gold"));
			if (Main.topPanel () == NPanelPayType.self) NPanelPayType.self.onPaymentCreateOrderOk (id, gold, text (msg));
			else NPanelPayment.self.onPaymentCreateOrderOk (id, gold, text (msg));
		});
	}

	public static void onGetOrders (NewMap msg) {
		answered (msg, () => NPanelPayType.self.OnPaymentGetOrdersOK (msg.getBool (USocket.key ("mod")),
			Records.list<NOrderItem> (msg.getList (USocket.key ("list"))), msg.getInt (USocket.key ("pageCount"))));
	}

	public static void onPaymentCharge (NewMap msg) {
		answered (msg, () => NPanelPayment.self.OnPaymentChargeOK ());
	}

	public static void onQqCharge (NewMap msg) {
		answered (msg, () => NPanelPayment.self.OnPaymentChargeOK ());
	}
	#endregion

	public static void onGetRwReward (NewMap msg) {
		answered (msg, () => {
			NPanelTask.self.OnNetRewardOK ();
			NPanelRunHead.refreshRsc ();
			NPanelRunTail.self.onTaskNotify ();
		});
	}

	public static void onDeleteMySelf (NewMap msg) {
		answered (msg, () => NPanelSetting.self.onDeleteMySelf ());
	}

	/// <summary>
	/// The server's word on the code: a toast when it was taken, an alert when not.
	/// </summary>
	public static void onExchangeCdKey (NewMap msg) {
		answered (msg, () => {
			NGUIPublic.toast (null, text (msg));
			NPanelRunHead.refreshRsc ();
		});
	}

	#region pushes of the port: each carries the data it changes, then raises the tail bar's badges
	public static void onPushMail (NewMap msg) {
		Main.post (() => {
			fill (msg);
			NPanelRunTail.self.onGetUnReadMails ();
		});
	}

	public static void onPushVoyage (NewMap msg) {
		Main.post (() => {
			fill (msg);
			NPanelRunTail.self.onFightNotify ();
			NPanelRunTail.self.OnVoyageNotify ();
			NPanelRunTail.self.OnUnderFireNotify ();
		});
	}

	public static void onPushTask (NewMap msg) {
		Main.post (() => {
			fill (msg);
			NPanelRunTail.self.onTaskNotify ();
		});
	}

	public static void onPushActivity (NewMap msg) {
		Main.post (() => {
			fill (msg);
			NPanelRunTail.self.doResetActivity ();
		});
	}

	public static void onPushTeam (NewMap msg) {
		Main.post (() => {
			NPanelPirateStep5.self.teamID = msg.getInt (USocket.key ("teamID"));
			NPanelRunTail.self.resetTeam ();
		});
	}

	public static void onPushEnemyAttack (NewMap msg) {
		Main.post (() => NPanelRunTail.self.resetButtonEnemyAttack (msg.getBool (USocket.key ("show"))));
	}

	public static void onPushChat (NewMap msg) {
		Main.post (() => {
			fill (msg);
			S_Port.self.chatMini_port.refresh ();
		});
	}

	/// <summary>
	/// A horn message: queued for the head bar's marquee.
	/// </summary>
	public static void onPushHorn (NewMap msg) {
		GlobalMemoryVar.hornQueue.Enqueue (Records.parse<MsgItem> (msg));
		NPanelRunHead.self.playMarquee = true;
	}
	#endregion
	#endregion

	/// <summary>
	/// A battle of these XFleets, pushed or recorded: the battle scene plays it.
	/// </summary>
	public void onPushBattle (bool isK, ArrayList fleets) {
		Main.post (() => BattleCfg.self.battle.begin (isK, fleets));
	}
}
