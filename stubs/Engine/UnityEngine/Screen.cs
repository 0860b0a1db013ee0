// Stand-in for Unity's Screen: the screen size in pixels, set by the player.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}
}
