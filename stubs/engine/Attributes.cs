// Stand-in for the Unity engine: the inspector attributes.
using System;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
