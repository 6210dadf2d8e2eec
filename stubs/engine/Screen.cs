// Stand-in for the Unity engine: the screen size, which the player sets from its -screen-width and -screen-height options.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
	}
}
