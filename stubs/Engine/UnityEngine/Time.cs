// Stand-in for Unity's Time: the game clock, advanced by the frame loop.
namespace UnityEngine
{
	public static class Time
	{
		// Seconds since the start, at the beginning of this frame (set by the frame loop).
		public static float time { get; set; }

		// Seconds the last frame took (set by the frame loop).
		public static float deltaTime { get; set; }
	}
}
