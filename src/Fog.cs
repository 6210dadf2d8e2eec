using UnityEngine;

public class Fog
{

        public Fog()
    {
    }
    public static void SetFogForStartingGrid() {
		RenderSettings.fogMode = FogMode.Linear;
       // Color takes 0–1 floats, so the 0–255 RGB components are divided by 255.
       RenderSettings.fogColor = new Color(89f / 255f, 161f / 255f, 204f / 255f);
		RenderSettings.fogStartDistance = 20.3f;
		RenderSettings.fogEndDistance = 97.44f;
		// Unity uses density only in exponential fog modes; in Linear mode it has no effect.
		RenderSettings.fogDensity = .01f;
		RenderSettings.fog = true;
    }
    public static void DisableFog() {
        RenderSettings.fog = false;
    }
}
