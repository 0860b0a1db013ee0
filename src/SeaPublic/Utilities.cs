using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using SeaGlobal;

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

		/// <summary>
		/// The game's clock.
		/// </summary>
		public static DateTime GameNowTime () {
			return DateTime.Now;
		}

		/// <summary>
		/// Milliseconds as hours:minutes:seconds (00:00:00); nothing left shows 00:00:00.
		/// </summary>
		public static string convSecToTimeSimple (long ms) {
			long s = Math.Max (0, ms / 1000);
			return string.Format ("{0:00}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
		}

		/// <summary>
		/// A colour from components 0 to 255.
		/// </summary>
		public static Color newColor (float r, float g, float b, float a = 255f) {
			return new Color (r / 255f, g / 255f, b / 255f, a / 255f);
		}

		/// <summary>
		/// The id of a port building from its object's name (m_port_build_gameobject_00_7 is 7).
		/// </summary>
		public static int getBuildingID (string name) {
			return int.Parse (name.Substring (name.LastIndexOf ('_') + 1));
		}

		/// <summary>
		/// The level of that building at the current dock; 0 when it is not built.
		/// </summary>
		public static int getBuildingLev (string name) {
			SubPortInfo port = GlobalMemoryVar.curPortInfo ();
			int id = getBuildingID (name);
			if (port != null) {
				foreach (SubBuildingBaseInfo b in port.buildings) {
					if (b.buildingID == id) {
						return b.currlev;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Shows the scene of that number (NCurScene: 2 the port, 3 the world) and hides the other.
		/// </summary>
		public static void changeScene (int scene) {
			GlobalControlVar.currScene = scene;
			S_Port.self.gameObject.active = scene == 2;
			s_world.self.gameObject.active = scene == NCurScene.OCEAN;
		}

		/// <summary>
		/// A name holds letters, digits, underscores and CJK characters only.
		/// </summary>
		public static bool chechInputNameValid (string name) {
			foreach (char c in name) {
				if (!char.IsLetterOrDigit (c) && c != '_') {
					return false;
				}
			}
			return name.Length > 0;
		}

		/// <summary>
		/// The length of a text, a CJK character counting 2.
		/// </summary>
		static int strLen (string s) {
			int n = 0;
			foreach (char c in s) {
				n += c > 0x2E7F ? 2 : 1;
			}
			return n;
		}

		public static bool checkInputStrLen (string s, int max) {
			return strLen (s) <= max;
		}

		public static bool checkInputStrMinLen (string s, int min) {
			return strLen (s) >= min;
		}

		/// <summary>
		/// Whether a text is a whole number (digits, an optional sign).
		/// </summary>
		public static bool isValidInteger (string s) {
			long n;
			return long.TryParse (s, out n);
		}

		/// <summary>
		/// Whether a text is a whole number from min to max; reason tells what is wrong when not.
		/// </summary>
		public static bool checkInputNumber (string s, long min, long max, out string reason) {
			reason = string.Empty;
			long n;
			if (!long.TryParse (s, out n)) reason = SeaGUI.USWarnMsg.warnMsgIsNumber ();
			else if (n < min) reason = SeaGUI.USWarnMsg.warnMsgLessThan (min);
			else if (n > max) reason = SeaGUI.USWarnMsg.warnMsgGreaterThan ((int)max);
			else return true;
			return false;
		}

		public static string UrlEncode (string s) {
			return Uri.EscapeDataString (s);
		}
	}
}
