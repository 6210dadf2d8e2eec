using UnityEngine;

/// <summary>
/// The art is drawn for a 640 px wide screen; 1280 px or more takes the 2x art.
/// </summary>
public static class ResolutionManager {
	public static int resolution
	{
		get { return Screen.width >= 1280 ? 2 : 1; }
	}
}
