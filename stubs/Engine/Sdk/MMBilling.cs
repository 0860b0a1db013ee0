// Stand-in for China Mobile's MM billing call: it answers the receiver's OnPayFail (UnitySendMessage), unpaid.
using UnityEngine;

public static class MMBilling
{
	public static void Order(string paycode, int count, string receiver)
	{
		GameObject go = GameObject.Find(receiver);
		if (go != null) go.SendMessage("OnPayFail", "unpaid " + paycode + " x" + count, SendMessageOptions.DontRequireReceiver);
	}
}
