// Stand-in for the Unity engine's UI: a picture on the screen.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}
}
