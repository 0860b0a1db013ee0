using UnityEngine;

namespace com.bravalin.channel {
	/// <summary>
	/// The China Mobile MM channel: its payment goes to the MM billing SDK, which answers on this
	/// object (OnPaySuccess, OnPayFail).
	/// </summary>
	public class ChannelCMmm : MonoBehaviour, IChannelHandle {
		public static ChannelCMmm self;
		NToast toast;

		public ChannelCMmm () {
			self = this;
		}

		public void initConstants () {
		}

		public string getCpParam (params object[] args) {
			return string.Empty;
		}

		// The MM SDK starts with the game on this channel; it has no sign-in of its own, so once it
		// is up the server list is asked for (SStart skips it on mob.mm).
		void Start () {
			if (SeaPublic.Config.Channel.Equals ("mob.mm")) MMBilling.Init (gameObject.name);
		}

		public void OnInitSuccess (string result) {
			SStart.getServerList = true;
		}

		public void OnLoginSuccess (string result) {
		}

		public void OnLoginFail (string msg) {
		}

		// MM prices are in fen: 600 shows as 6.
		public string getPriceString (object data) {
			return ((int)data * 1.0f / 100).ToString ();
		}

		public void pay_before (int total, string payName, string paycode, int count, string callBackInfo) {
		}

		public void pay (int total, string payName, string paycode, int count, string callBackInfo) {
			pay_before (total, payName, paycode, count, callBackInfo);
			MMBilling.Order (paycode, count, gameObject.name);
		}

		// The gold comes with the server's charge, not from here.
		public void OnPaySuccess (string msg) {
			NHotWheel.hide ();
		}

		public void OnPayFail (string msg) {
			NHotWheel.hide ();
			toast = NGUIPublic.toast (toast, SeaGUI.USWarnMsg.warnMsgPurchaseFailed (msg));
		}

		public void onExit () {
		}
	}
}
