// Stands in for the game's server: listens on 127.0.0.1 at Config.port and answers each request from one in-memory player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using Net;
using SeaPublic;

namespace GameServer {
	/// <summary>
	/// The server: the state is the data file's JSON tree (field names as written), kept in memory;
	/// every request is handled under its lock. Messages go out as B2 maps: toB2 turns the tree's
	/// field names into keys (USocket.key), so new entities need data only, not code.
	/// Arguments: [--settings FILE] (read over Data/settings.txt) [--data FILE] (instead of player.json).
	/// </summary>
	public static partial class Server {
		public static JsonObject data;
		public static string host;
		public static int port;
		static int connections;

		public static JsonObject player {
			get { return (JsonObject)data ["player"]; }
		}

		public static void Main (string[] args) {
			string file = Path.Combine (AppContext.BaseDirectory, "player.json");
			for (int i = 0; i + 1 < args.Length; i += 2) {
				if (args [i] == "--settings") {
					Config.load (args [i + 1]);
				} else if (args [i] == "--data") {
					file = args [i + 1];
				}
			}
			data = (JsonObject)JsonNode.Parse (File.ReadAllText (file));
			times (data);
			TcpListener listener = new TcpListener (IPAddress.Loopback, Config.port);
			listener.Start ();
			IPEndPoint ep = (IPEndPoint)listener.LocalEndpoint;
			host = ep.Address.ToString ();
			port = ep.Port;
			Console.WriteLine ("listening on " + host + ":" + port + ", data " + file);
			CardPayment.start ();
			while (true) {
				Connection c = new Connection (listener.AcceptTcpClient (), Interlocked.Increment (ref connections));
				new Thread (c.run) { IsBackground = true }.Start ();
			}
		}

		/// <summary>
		/// Times of the data file (numbers of fields named ...Time) under 10^10 are seconds from the
		/// server's start: they become the file times the game counts down to.
		/// </summary>
		static void times (JsonNode n) {
			if (n is JsonArray) {
				foreach (JsonNode e in (JsonArray)n) times (e);
			}
			if (!(n is JsonObject)) {
				return;
			}
			JsonObject o = (JsonObject)n;
			foreach (string k in new List<string> (((IDictionary<string, JsonNode>)o).Keys)) {
				if (k.EndsWith ("Time") && o [k] is JsonValue && o [k].GetValueKind () == JsonValueKind.Number && (long)o [k] > 0 && (long)o [k] < 10000000000L) {
					o [k] = DateTime.Now.AddSeconds ((long)o [k]).ToFileTime ();
				} else {
					times (o [k]);
				}
			}
		}

		static Dictionary<int, string> names;

		/// <summary>
		/// Hands a request to the handler of its name; a name without one gets code -1.
		/// </summary>
		public static void handle (Connection c, NewMap req) {
			if (names == null) {
				names = new Dictionary<int, string> ();
				foreach (string n in requests.Keys) {
					names [USocket.key (n)] = n;
				}
			}
			string name;
			if (!names.TryGetValue (req.getInt (0), out name)) {
				c.log ("< " + req.getInt (0));
				c.send (req.getInt (0), req.getInt (0).ToString (), fields ("code", -1, "msg", "unknown request"));
				return;
			}
			c.log ("< " + name);
			c.request = name;
			requests [name] (c, req);
		}

		/// <summary>
		/// A message body: field name, value, ... (JSON values are converted with toB2).
		/// </summary>
		public static NewMap fields (params object[] kv) {
			NewMap m = new NewMap ();
			for (int i = 0; i + 1 < kv.Length; i += 2) {
				m [USocket.key ((string)kv [i])] = kv [i + 1] is JsonNode ? toB2 ((JsonNode)kv [i + 1]) : kv [i + 1];
			}
			return m;
		}

		/// <summary>
		/// A JSON tree as B2 values: objects to NewMap under the keys of their field names, arrays to
		/// lists, numbers to int (long when too big, double when fractional).
		/// </summary>
		public static object toB2 (JsonNode n) {
			if (n is JsonObject) {
				NewMap m = new NewMap ();
				foreach (KeyValuePair<string, JsonNode> kv in (JsonObject)n) {
					m [USocket.key (kv.Key)] = toB2 (kv.Value);
				}
				return m;
			}
			if (n is JsonArray) {
				ArrayList list = new ArrayList ();
				foreach (JsonNode e in (JsonArray)n) {
					list.Add (toB2 (e));
				}
				return list;
			}
			if (n == null) {
				return null;
			}
			switch (n.GetValueKind ()) {
			case JsonValueKind.String: return (string)n;
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			case JsonValueKind.Number:
				string t = n.ToJsonString ();
				int i;
				long l;
				if (int.TryParse (t, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
				if (long.TryParse (t, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
				return double.Parse (t, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
			return null;
		}

		/// <summary>
		/// A request's field by name.
		/// </summary>
		public static int num (NewMap req, string field) {
			return req.getInt (USocket.key (field));
		}

		public static string str (NewMap req, string field) {
			return req.getString (USocket.key (field));
		}
	}

	/// <summary>
	/// One socket of the game, on its own thread: reads requests until the game closes it.
	/// </summary>
	public class Connection {
		TcpClient client;
		Stream stream;
		int id;
		/// <summary>The name of the request being handled: answer sends under it.</summary>
		public string request;

		public Connection (TcpClient client, int id) {
			this.client = client;
			this.id = id;
			stream = client.GetStream ();
		}

		public void run () {
			log ("connected " + client.Client.RemoteEndPoint);
			try {
				while (true) {
					NewMap req = USocket.readMessage (stream);
					lock (Server.data) {
						Server.handle (this, req);
					}
				}
			} catch (Exception e) {
				if (!(e is EndOfStreamException)) {
					log ("error " + e.Message);
				}
			}
			client.Close ();
			lock (timers) {
				// The pushes of a closed connection are not sent.
				foreach (Timer t in timers) t.Dispose ();
			}
			log ("closed");
		}

		readonly List<Timer> timers = new List<Timer> ();

		/// <summary>
		/// Runs action after some seconds, under the state's lock; nothing when the game has gone.
		/// </summary>
		public void later (double seconds, Action action) {
			lock (timers) {
				timers.Add (new Timer (o => {
					lock (Server.data) {
						try {
							action ();
						} catch (Exception e) {
							log ("error " + e.Message);
						}
					}
				}, null, (int)(seconds * 1000), Timeout.Infinite));
			}
		}

		public void log (string line) {
			Console.WriteLine ("#" + id + " " + line);
		}

		/// <summary>
		/// The answer to the request being handled: a message of the same name.
		/// </summary>
		public void answer (params object[] kv) {
			send (request, Server.fields (kv));
		}

		/// <summary>
		/// A message of the server's own (a push), or an answer.
		/// </summary>
		public void send (string name, NewMap body) {
			send (USocket.key (name), name, body);
		}

		public void send (int key, string name, NewMap body) {
			body [0] = key;
			USocket.writeMessage (stream, body);
			object code = body [USocket.key ("code")];
			object msg = body [USocket.key ("msg")];
			log ("> " + name + (code != null ? " code " + code : string.Empty) + (msg != null ? " " + msg : string.Empty));
		}

		/// <summary>
		/// Pushes sync with the player's data: every field of the player but the account's; the
		/// notices only with the sign-in.
		/// </summary>
		public void sync (bool signIn = false) {
			NewMap body = new NewMap ();
			foreach (KeyValuePair<string, JsonNode> kv in Server.player) {
				if (Array.IndexOf (Server.account, kv.Key) < 0 && (signIn || kv.Key != "notices")) {
					body [USocket.key (kv.Key)] = Server.toB2 (kv.Value);
				}
			}
			send ("sync", body);
		}
	}
}
