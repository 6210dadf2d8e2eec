// Stand-in for the Unity engine: makes a coroutine wait for game time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
