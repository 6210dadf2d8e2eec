// Stand-in for the Unity engine: a colour with channels from 0 to 1.
namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}
}
