// Stand-in for the partner SDK's Android activity (the 8849game channel's sign-in and payment).
// It answers as the SDK does, with a UnitySendMessage to the object and method the game names:
// init and sign-in succeed, a payment is never made (the answer says unpaid).
using UnityEngine;

public class PartnerActivity : AndroidJavaObject
{
	static string receiver;

	public override void Call(string methodName, params object[] args)
	{
		switch (methodName)
		{
			case "Init":
				receiver = (string)args[2];
				Answer((string)args[3], true);
				break;
			case "doLogin":
				Answer((string)args[0], true);
				break;
			case "doPay":
				Answer((string)args[3], false);
				break;
			case "gameLogout":
				Answer((string)args[0], true);
				break;
		}
	}

	static void Answer(string method, bool state)
	{
		GameObject go = GameObject.Find(receiver);
		if (go != null) go.SendMessage(method, "{\"state\":" + (state ? "true" : "false") + "}", SendMessageOptions.DontRequireReceiver);
	}
}
