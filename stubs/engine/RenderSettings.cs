// Stand-in for the Unity engine: the scene's fog settings.
namespace UnityEngine
{
	public enum FogMode { Linear, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode;
		public static Color fogColor;
		public static float fogStartDistance, fogEndDistance, fogDensity;
	}
}
