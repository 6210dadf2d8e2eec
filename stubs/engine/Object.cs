// Stand-in for the Unity engine: the base of every engine object.
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object counts as false.
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void Destroy(Object o)
		{
			if (o != null) EngineHost.ToDestroy.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is GameObject go ? go.transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, Vector3.zero, Quaternion.identity);
		}

		// The assets here are blank placeholders, so a copy is a new empty object of the same name.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineHost.FindActive<T>().ToArray();
		}
	}
}
