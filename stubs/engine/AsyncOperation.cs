// Stand-in for the Unity engine: a scene load in progress.
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal int scene, frame;
		internal bool additive;

		public bool allowSceneActivation = true;
		public float progress;
		public bool isDone;
	}
}
