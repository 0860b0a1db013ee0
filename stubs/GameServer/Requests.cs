// Stands in for the game's server: the requests it answers, each from the one player's state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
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
				c.answer ("code", 0);
				c.sync ();
			},
			["heartbeat"] = (c, r) => c.answer ("time", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()),
			["changeDeviceToken"] = (c, r) => {
				player ["deviceToken"] = str (r, "token");
				c.answer ("code", 0);
			},
			["deleteMySelf"] = (c, r) => {
				player ["uid"] = 0;
				player ["password"] = string.Empty;
				c.answer ("code", 0);
			},
		};
	}
}
