// Stand-in for the Unity engine: a rotation, kept as its Euler angles in degrees.
namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}
}
