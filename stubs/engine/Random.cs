// Stand-in for the Unity engine: random numbers.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		// The int form leaves max out.
		public static int Range(int min, int max)
		{
			return s_random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)s_random.NextDouble() * (max - min);
		}
	}
}
