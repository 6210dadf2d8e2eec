// Stand-in for the Unity engine: the fade and input switch of a UI branch.
namespace UnityEngine
{
	public class CanvasGroup : Component
	{
		private float _alpha = 1;

		public bool blocksRaycasts = true;

		public float alpha
		{
			get { return _alpha; }
			set { _alpha = System.Math.Clamp(value, 0f, 1f); }
		}
	}
}
