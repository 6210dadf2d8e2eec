// Stand-in for the Unity engine: the transform of a UI object.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
	}
}
