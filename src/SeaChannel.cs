using System.Collections;
using SeaGlobal;

/// <summary>
/// The game server's channel: sends each request map on the game socket.
/// </summary>
public class SeaChannel : SelraNex.TcpChannel {
	public void send (Hashtable map) {
		GlobalMemoryVar.seasocket.send (map);
	}
}
