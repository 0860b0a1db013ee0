// Stand-in for Unity's Application (with RuntimePlatform, NetworkReachability): platform and app-level requests.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The platform of this machine, unless the player says it is another, as a phone build would.
		public static RuntimePlatform platform { get; set; } =
			OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		public static bool isPlaying { get { return true; } }

		// Set by the player to act out a lost network.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		// The last URL the game asked to open (nothing is opened, the log tells it), for the player to read.
		public static string lastOpenedURL { get; set; }

		// Whether the game asked to quit; the player decides what to do.
		public static bool quitRequested { get; set; }

		public static void OpenURL(string url) { lastOpenedURL = url; Debug.Log("OpenURL " + url); }

		public static void Quit() { quitRequested = true; }
	}
}
