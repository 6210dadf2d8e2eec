// Stand-in for the Unity engine: draws a sprite in the world.
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
