// Stand-in for the Unity engine: position, rotation and the parent and children of an object.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 localPosition;
		public Quaternion localRotation;

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation.eulerAngles = value; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Walks the live list by index, as Unity does, so moving a child out during the walk skips the next one.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}
	}
}
