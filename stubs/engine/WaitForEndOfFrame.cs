// Stand-in for the Unity engine: makes a coroutine wait for the frame's end.
namespace UnityEngine
{
	public class WaitForEndOfFrame
	{
	}
}
