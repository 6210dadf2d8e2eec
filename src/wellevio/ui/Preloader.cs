/*
 * Subclasses begin loading loadLevel in LoadPro and store levelAsyncOperation; Update polls it
 * each frame and, once progress reaches 0.9, runs ActivateScene, which allows activation and waits
 * for the load.
 */
using UnityEngine;
using System.Collections;

namespace wellevio.ui{
	/// <summary>
	/// Starts loading loadLevel, and once the load is held at 0.9 activates it, once.
	/// </summary>
	public abstract class Preloader : MonoBehaviour {
		[SerializeField] [Header("LEVEL TO LOAD")]
		protected GameScenes loadLevel;
		protected AsyncOperation levelAsyncOperation;
		private bool _activating;

		protected virtual void Start(){
			StartCoroutine(LoadPro());
		}

		protected virtual void Update(){
			if(!_activating && levelAsyncOperation != null && levelAsyncOperation.progress >= 0.9f){
				// Set first, so later frames still at 0.9 don't start it again.
				_activating = true;
				StartCoroutine(ActivateScene());
			}
		}

		protected abstract IEnumerator LoadPro();

		protected virtual IEnumerator ActivateScene(){
			levelAsyncOperation.allowSceneActivation = true;
			yield return levelAsyncOperation;
		}
	}
}
