// Stand-in for the Unity engine: a picture asset.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
