// Stand-in for the Curvy plug-in's example: follows a spline and turns to face LookAtTarget.
using System;
using UnityEngine;

namespace FluffyUnderware.Curvy.Examples
{
	public class FollowSplineAndLookAt : FollowSpline
	{
		public Transform LookAtTarget;

		protected override void Update()
		{
			base.Update();
			if (!LookAtTarget) return;
			Vector3 d = LookAtTarget.position - transform.position;
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			transform.localEulerAngles = new Vector3(pitch, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}
}
