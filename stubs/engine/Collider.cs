// Stand-in for the Unity engine: a box collider, centred on its object.
namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}
}
