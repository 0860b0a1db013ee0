// Stand-in for Unity's old iPhoneSettings: the phone's screen settings the game sets.
namespace UnityEngine
{
	public static class iPhoneSettings
	{
		// Whether the screen may dim while the game runs.
		public static bool screenCanDarken { get; set; } = true;
	}
}
