/*
 * Base popup in which Enter does nothing by default and Exit hides the popup's GameObject.
 */
using UnityEngine;

public class PopupsBase : MonoBehaviour {
	public virtual void Enter(){}
    public virtual void Exit(){
        gameObject.SetActive(false);
    }
}
