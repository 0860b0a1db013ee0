// Stands in for the card-payment service that the game's card form (NPanelPayMentSZF) sends to: listens at the port of payment_url_selfUI, logs each order and card type, answers unpaid.
using System;
using System.Net;
using System.Text;
using System.Threading;
using SeaPublic;

namespace GameServer {
	/// <summary>
	/// No card is charged here: each request is logged with its order number (billno) and card type,
	/// and answered unpaid; no gold is credited to the order's player.
	/// </summary>
	public static class CardPayment {
		public static void start () {
			Uri url;
			if (!Uri.TryCreate (Config.payment_url_selfUI, UriKind.Absolute, out url)) {
				return;
			}
			HttpListener listener = new HttpListener ();
			listener.Prefixes.Add (url.GetLeftPart (UriPartial.Authority) + "/");
			try {
				listener.Start ();
			} catch (HttpListenerException e) {
				Console.WriteLine ("card payment: " + e.Message);
				return;
			}
			Console.WriteLine ("card payment on " + url.GetLeftPart (UriPartial.Path));
			new Thread (() => {
				while (true) {
					HttpListenerContext c = listener.GetContext ();
					Console.WriteLine ("card payment: order " + c.Request.QueryString ["billno"] + ", card type " + c.Request.QueryString ["cardtype"] + ": unpaid");
					byte[] body = Encoding.UTF8.GetBytes ("unpaid");
					c.Response.OutputStream.Write (body, 0, body.Length);
					c.Response.Close ();
				}
			}) { IsBackground = true }.Start ();
		}
	}
}
