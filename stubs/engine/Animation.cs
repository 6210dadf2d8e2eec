// Stand-in for the Unity engine: an animation, which here only says that it plays.
namespace UnityEngine
{
	public class Animation : Component
	{
		public void Play()
		{
			EngineHost.Print(name + ": animation plays");
		}
	}
}
