// Stand-in for the Unity engine: a running coroutine and what it waits on.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal bool done;
		private readonly IEnumerator _routine;
		private float _resumeAt;

		internal Coroutine(IEnumerator routine, MonoBehaviour owner)
		{
			_routine = routine;
			this.owner = owner;
		}

		// null and WaitForEndOfFrame resume the next frame.
		internal bool Ready()
		{
			switch (_routine.Current)
			{
				case WaitForSeconds _: return Time.time >= _resumeAt - 0.0001f;
				case Coroutine c: return c.done;
				case AsyncOperation a: return a.isDone;
				case WWW w: return w.isDone;
				default: return true;
			}
		}

		internal void Step()
		{
			EngineHost.Run(() =>
			{
				done = true;
				if (_routine.MoveNext())
				{
					done = false;
					if (_routine.Current is WaitForSeconds wait) _resumeAt = Time.time + wait.seconds;
				}
			});
			if (done) EngineHost.Coroutines.Remove(this);
		}
	}
}
