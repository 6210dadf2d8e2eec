// Stand-in for the Unity engine: an object in a scene, with its components and children.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		// An asset (inScene false) belongs to no scene: it is not updated, found or destroyed by a load.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) EngineHost.Objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (EngineHost.Loading) return;
			if (!was && activeInHierarchy) EngineHost.Enable(this);
			else if (was && !activeInHierarchy) EngineHost.Disable(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			if (component is Transform t)
			{
				// A RectTransform takes the place of the plain Transform.
				t.parent = transform.parent;
				transform.parent = null;
				components.Remove(transform);
				transform = t;
			}
			if (component is MonoBehaviour behaviour)
			{
				EngineHost.Behaviours.Add(behaviour);
				if (!EngineHost.Loading && activeInHierarchy) EngineHost.Wake(behaviour);
			}
			return component;
		}

		public static GameObject Find(string name)
		{
			return EngineHost.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}
}
