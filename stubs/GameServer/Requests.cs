// Stands in for the game's server: the requests it answers, each from the one player's state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using PDB2;
using SelraNex;

namespace GameServer {
	/// <summary>
	/// The handlers by request name. Each runs under the state's lock, reads the request's fields
	/// (num, str), changes the state (data, player) and answers (c.answer("code", 0, ...)); after a
	/// change the game shows, c.sync() pushes the player's data.
	/// </summary>
	public static partial class Server {
		/// <summary>
		/// The player's fields that sync leaves out: the account.
		/// </summary>
		public static readonly string[] account = { "uid", "password", "deviceToken", "platformUser" };

		static readonly Dictionary<string, Action<Connection, NewMap>> requests = new Dictionary<string, Action<Connection, NewMap>> {
			["getFwqList"] = (c, r) => {
				ArrayList list = new ArrayList ();
				foreach (JsonNode s in (JsonArray)data ["servers"]) {
					FwqItem item = new FwqItem { id = (int)s ["id"], name = (string)s ["name"], host = host, port = port, state = (int?)s ["state"] ?? 0 };
					list.Add (item.toMap ());
				}
				c.answer ("code", 0, "list", list);
			},
			["register"] = (c, r) => {
				string mz = str (r, "mz").Trim ();
				if (mz.Length == 0) {
					c.answer ("code", -1, "msg", "empty name");
					return;
				}
				int uid = (int)data ["lastUid"] + 1;
				string password = Random.Shared.Next (100000, 1000000).ToString ();
				data ["lastUid"] = uid;
				player ["uid"] = uid;
				player ["password"] = password;
				JsonObject yh = (JsonObject)player ["yh"];
				yh ["id"] = uid;
				yh ["mz"] = mz;
				yh ["icon"] = num (r, "icon");
				yh ["sex"] = num (r, "sex");
				yh ["country"] = num (r, "country");
				c.answer ("code", 0, "uid", uid, "password", password, "mz", mz);
			},
			["login"] = (c, r) => {
				int uid = (int)player ["uid"];
				if (uid == 0 || num (r, "uid") != uid || str (r, "password") != (string)player ["password"]) {
					c.answer ("code", -1, "msg", "wrong uid or password");
					return;
				}
				if (str (r, "deviceToken").Length > 0) {
					player ["deviceToken"] = str (r, "deviceToken");
				}
				player ["platformUser"] = str (r, "platformUser");
				c.sync (true);
				c.answer ("code", 0);
				pushes (c);
			},
			["heartbeat"] = (c, r) => c.answer ("time", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()),
			// The novice guide's steps done, kept for the next sign-in; no sync, so the data the guide
			// stages stays as the game has it.
			["changeXsbz"] = (c, r) => {
				player ["yh"] ["xsbz"] = num (r, "xsbz");
				c.answer ("code", 0);
			},
			["changeDeviceToken"] = (c, r) => {
				player ["deviceToken"] = str (r, "token");
				c.answer ("code", 0);
			},
			["deleteMySelf"] = (c, r) => {
				player ["uid"] = 0;
				player ["password"] = string.Empty;
				c.answer ("code", 0);
			},
			// Protection of a dock: Globals 27 gold (the price the game shows) for rules.shieldHours
			// more hours.
			["buyShield"] = (c, r) => {
				JsonObject p = dock (c, r);
				if (p == null || !pay (c, Globals.getById (27).NumberValue)) return;
				long from = Math.Max ((long)p ["endNoFightTime"], DateTime.Now.ToFileTime ());
				p ["endNoFightTime"] = from + rule ("shieldHours") * 36000000000L;
				done (c);
			},
			["changeCurrentDock"] = (c, r) => {
				JsonObject p = dock (c, r);
				if (p == null) return;
				if ((bool)p ["isDestroy"]) {
					c.answer ("code", -1, "msg", "dock being abandoned");
					return;
				}
				player ["curDockID"] = num (r, "dockID");
				done (c, "dockID", num (r, "dockID"));
			},
			["getPortInfor"] = (c, r) => {
				JsonObject p = dock (c, r);
				if (p != null) c.answer ("code", 0, "port", p);
			},
			["changeDockMz"] = (c, r) => {
				JsonObject p = dock (c, r);
				string mz = str (r, "mz").Trim ();
				if (p == null) return;
				if (mz.Length == 0 || mz.Length > 18) {
					c.answer ("code", -1, "msg", "bad name");
					return;
				}
				p ["dockName"] = mz;
				done (c);
			},
			// isAbandon 0 marks a dock for abandoning (not the main dock nor the one the player is
			// at), 1 keeps it.
			["abandonedPort"] = (c, r) => {
				JsonObject p = dock (c, r);
				int abandon = num (r, "isAbandon");
				if (p == null) return;
				if (abandon == 0 && (num (r, "dockID") == (int)player ["yh"] ["sdmtid"] || num (r, "dockID") == (int)player ["curDockID"])) {
					c.answer ("code", -1, "msg", "cannot abandon this dock");
					return;
				}
				p ["isDestroy"] = abandon == 0;
				done (c, "isAbandon", abandon, "msg", string.Empty);
			},
			// The silver of the other docks comes to this one; free as many times as the VIP level
			// gives, then the gold the game asks (NPanelPortManage's rule).
			["transportSilver"] = (c, r) => {
				JsonObject p = dock (c, r);
				Yh yh = Net.Records.parse<Yh> ((Hashtable)toB2 (player ["yh"]));
				if (p == null || !pay (c, NPanelPortManage.集中银币花费金币 (yh))) return;
				foreach (JsonObject o in (JsonArray)player ["ports"]) {
					if (o != p && !(bool)o ["isDestroy"]) {
						p ["silver"] = (long)p ["silver"] + (long)o ["silver"];
						o ["silver"] = 0L;
					}
				}
				player ["yh"] ["jzybcs"] = yh.jzybcs + 1;
				done (c);
			},
			["spaceExpansion"] = (c, r) => {
				JsonObject p = dock (c, r);
				if (p == null || !pay (c, (int)rule ("spaceGold"))) return;
				p ["maxCapacity"] = (long)p ["maxCapacity"] + rule ("spaceCapacity");
				done (c);
			},
			["getBuildingInfor"] = buildingInfor,
			["assemblyShip"] = assemblyShip,
			["autoAssemblyShip"] = autoAssemblyShip,
			["useProp"] = useProp,
			// The market: the data file's goods by tab; a purchase takes num times the price.
			["markets"] = (c, r) => {
				JsonObject m = (JsonObject)data ["market"];
				c.answer ("code", 0, "hots", m ["hots"], "captains", m ["captains"], "boxs", m ["boxs"], "others", m ["others"]);
			},
			["buyGood"] = (c, r) => {
				JsonNode good = null;
				foreach (KeyValuePair<string, JsonNode> tab in (JsonObject)data ["market"]) {
					foreach (JsonNode g in (JsonArray)tab.Value) if ((int)g ["id"] == num (r, "id")) good = g;
				}
				if (good == null || num (r, "num") < 1) {
					c.answer ("code", -1, "msg", "no such good");
					return;
				}
				if (pay (c, (int)good ["gold"] * num (r, "num"))) done (c);
			},
			// An order is created unpaid (stat 0) with the gold its screen showed: on the channels whose
			// packages are bought through an order, the package of that price; else rmbToGold's (the
			// other amount of the pay type screen). No provider confirms a payment here, so none is
			// ever credited.
			["createOrder"] = (c, r) => {
				double money = r.getDouble (Net.USocket.key ("money"));
				BillingPackage bp = Array.IndexOf (packageOrders, str (r, "channel")) < 0 ? null : BillingPackages.getByChannelInshops (str (r, "channel"), true).Find (p => p.RMB == money);
				int gold = bp != null ? bp.Diamonds + bp.GiveGold : NPanelPayment.rmbToGold (money);
				JsonArray orders = (JsonArray)data ["orders"];
				orders.Add (new JsonObject { ["id"] = orders.Count + 1, ["dat"] = DateTime.Now.ToString ("yyyy-MM-dd HH:mm"), ["gold"] = gold, ["stat"] = 0, ["money"] = money });
				c.answer ("code", 0, "id", orders.Count, "gold", gold, "msg", string.Empty);
			},
			// A page of the orders, newest first: mod true all, false the closed ones (stat not 0).
			["getOrders"] = (c, r) => {
				bool mod = r.getBool (Net.USocket.key ("mod"));
				List<JsonNode> list = new List<JsonNode> ();
				foreach (JsonNode o in (JsonArray)data ["orders"]) if (mod || (int)o ["stat"] != 0) list.Insert (0, o);
				int size = Math.Max (1, num (r, "size")), pageCount = (list.Count + size - 1) / size;
				int first = (Math.Min (Math.Max (num (r, "page"), 1), Math.Max (pageCount, 1)) - 1) * size;
				ArrayList page = new ArrayList ();
				for (int i = first; i < list.Count && i < first + size; i++) page.Add (toB2 (list [i]));
				c.answer ("code", 0, "mod", mod, "list", page, "pageCount", pageCount);
			},
			["paymentCharge"] = (c, r) => c.answer ("code", -1, "msg", "unpaid"),
			["qqCharge"] = (c, r) => c.answer ("code", -1, "msg", "unpaid"),
			// A finished task's reward: its gold (jl), then the task goes.
			["getRwReward"] = (c, r) => {
				JsonArray rw = (JsonArray)player ["rw"];
				JsonNode t = null;
				foreach (JsonNode o in rw) if ((int)o ["id"] == num (r, "rwid")) t = o;
				if (t == null || (int)t ["zt"] != 2) {
					c.answer ("code", -1, "msg", "task not finished");
					return;
				}
				rw.Remove (t);
				player ["yh"] ["jb"] = (int)player ["yh"] ["jb"] + ((int?)t ["jl"] ?? 0);
				done (c);
			},
			// A code of the data's cdKeys gives its gold, once.
			["exchangeCdKey"] = (c, r) => {
				JsonObject k = (JsonObject)data ["cdKeys"] [str (r, "code").Trim ()];
				if (k == null || (bool)k ["used"]) {
					c.answer ("code", -1, "msg", "unknown or used code");
					return;
				}
				k ["used"] = true;
				player ["yh"] ["jb"] = (int)player ["yh"] ["jb"] + (int)k ["gold"];
				done (c, "msg", (string)k ["msg"]);
			},
		};

		/// <summary>
		/// The channels whose payment screen orders a package (NPanelPayment): the others sell none
		/// or sell them in the store.
		/// </summary>
		static readonly string[] packageOrders = { "mob.mm", "open.wo.silver.shell", "lj" };

		static long rule (string name) {
			return (long)data ["rules"] [name];
		}

		/// <summary>
		/// The player's dock the request names; null (and the answer code -1) when there is none.
		/// </summary>
		static JsonObject dock (Connection c, NewMap r) {
			foreach (JsonObject p in (JsonArray)player ["ports"]) {
				if ((int)p ["dockID"] == num (r, "dockID")) return p;
			}
			c.answer ("code", -1, "msg", "no such dock");
			return null;
		}

		/// <summary>
		/// Takes gold from the player; false (and the answer code -1) when the player has too little.
		/// </summary>
		static bool pay (Connection c, int gold) {
			JsonObject yh = (JsonObject)player ["yh"];
			if ((int)yh ["jb"] < gold) {
				c.answer ("code", -1, "msg", "not enough gold");
				return false;
			}
			yh ["jb"] = (int)yh ["jb"] - gold;
			return true;
		}

		/// <summary>
		/// A change is done: the player's data, then the answer.
		/// </summary>
		static void done (Connection c, params object[] kv) {
			c.sync ();
			object[] all = new object[kv.Length + 2];
			all [0] = "code";
			all [1] = 0;
			kv.CopyTo (all, 2);
			c.answer (all);
		}

		/// <summary>
		/// The data file's pushes (name, fields, after seconds) go to the signed-in game; fields
		/// that name a field of the player (but its account's) change it first.
		/// </summary>
		static void pushes (Connection c) {
			foreach (JsonObject p in (JsonArray)data ["pushes"]) {
				JsonObject f = (JsonObject)p ["fields"];
				c.later ((double)p ["after"], () => {
					foreach (KeyValuePair<string, JsonNode> kv in f) {
						if (player.ContainsKey (kv.Key) && Array.IndexOf (account, kv.Key) < 0) player [kv.Key] = kv.Value.DeepClone ();
					}
					c.send ((string)p ["name"], (NewMap)toB2 (f));
				});
			}
		}
	}
}
