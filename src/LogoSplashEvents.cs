/*
 * Gives other components a public method that raises the inherited load-new-scene event.
 */
using UnityEngine;

public class LogoSplashEvents : EventPreloader
{
    public void LoadLevelEvent(){
        RaiseLoadNewSceneEvent();
    }
}
