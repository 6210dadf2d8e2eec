// Stand-in for the Curvy plug-in: moves its object along a spline at Speed units a second, looping.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public class FollowSpline : MonoBehaviour
	{
		public CurvySpline Spline;
		public float Speed;

		private CurvySpline _followed;
		private float _distance;

		// A new spline is followed from its start.
		protected virtual void Update()
		{
			if (!Spline || Spline.Length == 0) return;
			if (Spline != _followed) _distance = 0;
			_followed = Spline;
			_distance = (_distance + Speed * Time.deltaTime) % Spline.Length;
			transform.position = Spline.InterpolateByDistance(_distance);
		}
	}
}
