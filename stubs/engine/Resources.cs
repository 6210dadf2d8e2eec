// Stand-in for the Unity engine: the game's assets. There is no art here, so each is a blank placeholder named by its path.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Loaded(path, () => new GameObject(path, false));
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			return (T)Loaded(typeof(T).Name + ":" + path, () => new T { name = path });
		}

		// Loaded assets stay until this call frees them.
		public static void UnloadUnusedAssets()
		{
			s_loaded.Clear();
		}

		private static Object Loaded(string key, System.Func<Object> make)
		{
			if (!s_loaded.TryGetValue(key, out Object asset)) s_loaded[key] = asset = make();
			return asset;
		}
	}
}
