using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace SeaPublic {
	/// <summary>
	/// Helpers shared by the screens.
	/// </summary>
	public class Utilities {

		/// <summary>
		/// The texture at a Resources path. The art is not here, so it is a blank texture named after
		/// the path.
		/// </summary>
		public static Texture LoadTexture (string path) {
			Texture t = new Texture ();
			t.name = path;
			return t;
		}

		/// <summary>
		/// The first IPv4 address of a domain as text; an empty string when the lookup fails.
		/// </summary>
		public static string Domain2Ip (string domain) {
			try {
				foreach (IPAddress ip in Dns.GetHostAddresses (domain)) {
					if (ip.AddressFamily == AddressFamily.InterNetwork) {
						return ip.ToString ();
					}
				}
			} catch (Exception e) {
				Debug.Log ("Domain2Ip " + domain + ": " + e.Message);
			}
			return string.Empty;
		}

		/// <summary>
		/// A GUI rect (y from the top of the screen) as a screen rect (y from the bottom), as mouse
		/// and touch positions count.
		/// </summary>
		public static Rect changToTouchRect (Rect guiRect) {
			return new Rect (guiRect.x, Screen.height - guiRect.y - guiRect.height, guiRect.width, guiRect.height);
		}

		/// <summary>
		/// The distance between two points.
		/// </summary>
		public static float deltaDistance (Vector2 a, Vector2 b) {
			return (a - b).magnitude;
		}
	}
}
