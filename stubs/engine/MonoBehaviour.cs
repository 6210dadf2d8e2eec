// Stand-in for the Unity engine: a script on an object, which the frame loop sends its messages to.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken, enabled, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				EngineHost.Print("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(routine, this);
			EngineHost.Coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void Invoke(string methodName, float time)
		{
			EngineHost.Invokes.Add(new EngineHost.Call { target = this, method = methodName, time = Time.time + time });
		}
	}
}
