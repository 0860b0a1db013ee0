using System.Collections;
using System.Threading;
using Net;
using SelraNex;

namespace SeaGlobal {
	/// <summary>
	/// What the running game keeps in memory: the states, the sockets, the server's dispatcher and
	/// the flags the states pass to each other.
	/// </summary>
	public static class GlobalMemoryVar {
		public static AbstractState curStatus;
		public static SSplash sSplash;
		public static SStart sStart;
		public static SLogin sLogin;
		public static SRegist sRegist;
		public static SRun sRun;
		public static SNgui sNgui;

		/// <summary>
		/// The gate socket (server list, sign-in) and the game server's socket.
		/// </summary>
		public static USocket serversocket;
		public static USocket seasocket;
		public static CallOceanImp newDisp;

		/// <summary>
		/// The server list, and the server the player chose.
		/// </summary>
		public static FwqItem[] servers = new FwqItem[0];
		public static FwqItem selectedServer;

		/// <summary>
		/// Repeats the server list request while the start state waits.
		/// </summary>
		public static Timer serverTimer;

		/// <summary>
		/// How long a network wait may take, in milliseconds.
		/// </summary>
		public static int _netTimeOutLimit = 15000;

		public static bool isLoginedPlatform;
		public static string platformUser = string.Empty;
		public static string deviceToken = string.Empty;

		/// <summary>
		/// Set while the game signs out to change account, to delete it or to reload; the splash
		/// raises no network alert meanwhile.
		/// </summary>
		public static bool IsChangeAccount;
		public static bool IsDeletAccount;
		public static bool IsReLoad;

		public static string tmpstr = string.Empty;

		/// <summary>
		/// The store page where the game is rated; none when empty.
		/// </summary>
		public static string ScoreUrl = string.Empty;

		/// <summary>
		/// The dock the player is at, of PortsEntity.
		/// </summary>
		public static int curDockID;

		public static SubPortInfo curPortInfo () {
			return PortsEntity.getByKey (curDockID);
		}

		/// <summary>
		/// The name of the port object last tapped.
		/// </summary>
		public static string clickObjName = string.Empty;

		/// <summary>
		/// The notices of the game, shown in the port after sign-in; unread mails; horn messages
		/// (MsgItem) waiting for the head bar's marquee.
		/// </summary>
		public static string[] notices = new string[0];
		public static int mailNum;
		public static Queue hornQueue = Queue.Synchronized (new Queue ());

		/// <summary>
		/// What the building DoProcess.getBuildingInfor asked for holds (SubDockyardFeature for the
		/// dockyard).
		/// </summary>
		public static object buildingFeatures;
		public static SubBuildingBaseInfo buildingBaseInfor;
	}
}
