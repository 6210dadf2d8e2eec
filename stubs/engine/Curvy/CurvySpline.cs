// Stand-in for the Curvy plug-in: a path through its child transforms, in order, joined by straight lines.
using System;
using System.Linq;

namespace FluffyUnderware.Curvy
{
	public class CurvySpline : UnityEngine.MonoBehaviour
	{
		public float Length
		{
			get { return Points().Zip(Points().Skip(1), Distance).Sum(); }
		}

		public UnityEngine.Vector3 InterpolateByDistance(float distance)
		{
			UnityEngine.Vector3[] points = Points();
			for (int i = 1; i < points.Length; i++)
			{
				float segment = Distance(points[i - 1], points[i]);
				if (distance <= segment)
				{
					UnityEngine.Vector3 d = points[i] - points[i - 1];
					float f = segment == 0 ? 0 : distance / segment;
					return points[i - 1] + new UnityEngine.Vector3(d.x * f, d.y * f, d.z * f);
				}
				distance -= segment;
			}
			return points.Last();
		}

		private UnityEngine.Vector3[] Points()
		{
			return transform.Cast<UnityEngine.Transform>().Select(t => t.position).ToArray();
		}

		private static float Distance(UnityEngine.Vector3 a, UnityEngine.Vector3 b)
		{
			UnityEngine.Vector3 d = b - a;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}
}
