using SeaGlobal;

namespace sea.net {
	/// <summary>
	/// The requests made before the game's API stands: the server list on the gate socket, and
	/// registration on the chosen server's socket.
	/// </summary>
	public static class Request {
		public static void getFwqList (string channel) {
			GlobalMemoryVar.serversocket.send (CallOceanImp.message ("getFwqList", "channel", channel));
		}

		public static void Register (string name, int icon, int sex, int country) {
			GlobalMemoryVar.seasocket.send (CallOceanImp.message ("register", "mz", name, "icon", icon, "sex", sex, "country", country));
		}
	}
}
