// Stand-in for the Unity engine's UI: the sprite a button shows while pressed.
namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite pressedSprite;
	}
}
