// Stand-in for the Unity engine: the game clock, at a fixed 60 frames a second.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime
		{
			get { return 1f / 60f; }
		}

		public static float time
		{
			get { return frameCount / 60f; }
		}

		internal static int frameCount;
	}
}
