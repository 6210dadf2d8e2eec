// Stand-in for the Unity engine: scene loading and the application's settings.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;

		public static int loadedLevel { get; internal set; }

		// Settable, so that tests can keep their saves apart.
		public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PhotoFinish");

		public static void LoadLevel(int index)
		{
			EngineHost.Load(index, false, -1);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return EngineHost.Load(EngineHost.SceneIndex(name), false, Time.frameCount);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return EngineHost.Load(EngineHost.SceneIndex(name), true, Time.frameCount);
		}
	}
}
