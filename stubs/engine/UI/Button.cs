// Stand-in for the Unity engine's UI: a button, tapped through the host.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent();
		public SpriteState spriteState;
	}
}
