// Stand-in for the Unity engine: an event that calls its listeners in turn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			_listeners.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in _listeners.ToArray()) call();
		}
	}
}
