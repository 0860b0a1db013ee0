using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using BIO2;
using SeaGlobal;

namespace Net {
	/// <summary>
	/// A TCP connection to the game server. Each message is a B2 map behind a 4-byte big-endian
	/// length; key 0 holds the message name as a key (USocket.key), the other keys name its fields
	/// the same way. connectAsync connects on a worker thread and reports the outcome to the given
	/// callback, else to the current state's onNetwork (0 for success, negative with a message for a
	/// failure); a reader thread then hands each message to CallOceanImp.dispatch.
	/// </summary>
	public class USocket {
		public string host;
		public int port;
		TcpClient client;
		NetworkStream stream;

		public USocket (string host, int port) {
			this.host = host;
			this.port = port;
		}

		/// <summary>
		/// True while the connection is open.
		/// </summary>
		public bool isActive {
			get { return client != null && client.Connected; }
		}

		public void connectAsync () {
			connectAsync (null);
		}

		/// <summary>
		/// Connects on a worker thread. On success the callback gets this socket; without a callback
		/// the current state hears onNetwork(0). A failure always goes to onNetwork with -1 and the
		/// game's no-network text.
		/// </summary>
		public void connectAsync (ConfirmLogicDelegate onConnected) {
			new Thread (() => {
				try {
					TcpClient c = new TcpClient ();
					c.Connect (host, port);
					client = c;
					stream = c.GetStream ();
				} catch (Exception) {
					GlobalMemoryVar.curStatus.onNetwork (-1, SeaGUI.USWarnMsg.warnMsgOutOfNet ());
					return;
				}
				new Thread (readLoop) { IsBackground = true }.Start ();
				if (onConnected != null) {
					onConnected (this);
				} else {
					GlobalMemoryVar.curStatus.onNetwork (0, string.Empty);
				}
			}) { IsBackground = true }.Start ();
		}

		public void send (Hashtable msg) {
			lock (this) {
				writeMessage (stream, msg);
			}
		}

		public void close () {
			// Cleared before closing, so the reader, failing on the closed stream, does not report.
			TcpClient c = client;
			client = null;
			if (c != null) {
				c.Close ();
			}
		}

		void readLoop () {
			try {
				while (true) {
					CallOceanImp.dispatch (readMessage (stream));
				}
			} catch (Exception e) {
				if (client != null) {
					client = null;
					GlobalMemoryVar.curStatus.onNetwork (SeaGUI.USWarnMsg.OFFLINE, e.Message);
				}
			}
		}

		/// <summary>
		/// The key of a message or field name: Java's String.hashCode, as the B2 records use.
		/// </summary>
		public static int key (string name) {
			int h = 0;
			foreach (char c in name) {
				h = unchecked (31 * h + c);
			}
			return h;
		}

		public static void writeMessage (Stream s, Hashtable msg) {
			byte[] body = B2OutputStream.toBytes (msg);
			byte[] len = { (byte)(body.Length >> 24), (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length };
			s.Write (len, 0, 4);
			s.Write (body, 0, body.Length);
			s.Flush ();
		}

		/// <summary>
		/// The next message as a NewMap; the end of the stream throws EndOfStreamException.
		/// </summary>
		public static NewMap readMessage (Stream s) {
			byte[] len = new byte[4];
			s.ReadExactly (len, 0, 4);
			byte[] body = new byte[(len [0] << 24) | (len [1] << 16) | (len [2] << 8) | len [3]];
			s.ReadExactly (body, 0, body.Length);
			return (NewMap)B2InputStream.readObject (body);
		}
	}
}
