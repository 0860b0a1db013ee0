// Stand-in for Unity's Random: random numbers in a range.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// Float range: max is inclusive.
		public static float Range(float min, float max)
		{
			double t = rng.Next() / (double)(int.MaxValue - 1);
			return (float)(min + (max - min) * t);
		}

		// Int range: max is exclusive (min when max <= min).
		public static int Range(int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}
	}
}
