// Stand-in for the LJ partner SDK's sign-in: the game only calls it on Android in the LJ channel;
// a sign-in succeeds, answered on the object the game names (UnitySendMessage); a payment answers unpaid.
using UnityEngine;

public class LJSDK
{
	public static readonly LJSDK Instance = new LJSDK();

	public static bool IsLoginFail;

	public void Login(string callback)
	{
		GameObject go = GameObject.Find(callback);
		if (go != null) go.SendMessage("OnLoginSuccess", string.Empty, SendMessageOptions.DontRequireReceiver);
	}

	// A payment is never made: recorded as unpaid.
	public void pay(int total, string name, int count, string orderId, string notifyUrl) { Debug.Log("LJSDK.pay " + orderId + " " + total + ": unpaid"); }
	public void Logout(string callback) { Debug.Log("LJSDK.Logout " + callback); }
}
