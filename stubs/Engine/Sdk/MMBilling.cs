// Stand-in for China Mobile's MM billing calls: init answers the receiver's OnInitSuccess, an order its
// OnPayFail (UnitySendMessage), unpaid.
using UnityEngine;

public static class MMBilling
{
	public static void Init(string receiver)
	{
		GameObject go = GameObject.Find(receiver);
		if (go != null) go.SendMessage("OnInitSuccess", string.Empty, SendMessageOptions.DontRequireReceiver);
	}

	public static void Order(string paycode, int count, string receiver)
	{
		GameObject go = GameObject.Find(receiver);
		if (go != null) go.SendMessage("OnPayFail", "unpaid " + paycode + " x" + count, SendMessageOptions.DontRequireReceiver);
	}
}
