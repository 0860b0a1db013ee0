using UnityEngine;

namespace com.bravalin.channel {
	/// <summary>
	/// The LJ channel's sign-in answers on the object SStart names ("LJlogin"); once signed in the
	/// server list is asked for (SStart skips it on this channel).
	/// </summary>
	public class ChannelLJ : MonoBehaviour {
		public void OnLoginSuccess (string result) {
			SStart.getServerList = true;
		}
	}
}
