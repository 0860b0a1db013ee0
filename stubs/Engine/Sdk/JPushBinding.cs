// Stand-in for the push service's native binding: it keeps what the game sets (tags, alias, push time,
// stopped or not) and gives this device a registration id once the game starts the service.
using System;

public static class JPushBinding
{
	public static string registrationID = string.Empty;
	public static string screenStateReceiver, screenStateMethod, tags, alias, pushTime;
	public static bool isStopped, entered, quitted;

	public static void initJPush(string gameObject, string message)
	{
		if (registrationID.Length == 0) registrationID = Guid.NewGuid().ToString("N");
		isStopped = false;
	}

	public static string getRegistrationID() { return registrationID; }

	// The object and method that the phone's screen-state events (SCREEN_ON, SCREEN_OFF, ON_PAUSE, ON_RESTART) go to.
	public static void OnScreenStateChange(string gameObject, string method)
	{
		screenStateReceiver = gameObject;
		screenStateMethod = method;
	}

	public static void isEnter() { entered = true; }

	public static void isQuit() { quitted = true; }

	public static void stopJPush() { isStopped = true; }

	public static void resumeJPush() { isStopped = false; }

	public static void setTags(string value) { tags = value; }

	public static void setAlias(string value) { alias = value; }

	public static void setPushTime(string days, string startTime, string endTime) { pushTime = days + " " + startTime + "-" + endTime; }
}
