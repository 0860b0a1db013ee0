// Stand-in for the LJ partner SDK's sign-in: the game only calls it on Android in the LJ channel;
// it records the call, and a sign-in it never completes is not a failure.
using UnityEngine;

public class LJSDK
{
	public static readonly LJSDK Instance = new LJSDK();

	public static bool IsLoginFail;

	public void Login(string callback) { Debug.Log("LJSDK.Login " + callback); }

	public void Logout(string callback) { Debug.Log("LJSDK.Logout " + callback); }
}
