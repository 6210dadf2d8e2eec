/*
 * Base component offering a load-new-scene event for subclasses to raise; raising it with no
 * subscribers does nothing.
 */
using UnityEngine;

public class EventPreloader : MonoBehaviour {
    
    public delegate void loadNewSceneEvent();
    public event loadNewSceneEvent loadNewScene;
    
    protected void RaiseLoadNewSceneEvent() {
        if (loadNewScene != null) {
            loadNewScene();
        }
    }
}
