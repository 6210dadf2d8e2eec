// Stand-in for the Unity engine: the console, printed after the game clock.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Print(message);
		}

		public static void LogWarning(object message)
		{
			EngineHost.Print("Warning: " + message);
		}
	}
}
