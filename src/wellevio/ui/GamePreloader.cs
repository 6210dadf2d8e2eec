/*
 * Additive preloader that holds back scene activation: its ActivateScene override only records
 * that loading finished, and StartGame later runs the base activation and then broadcasts
 * "OnActivateGame".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace wellevio.ui{
    public class GamePreloader : LevelAdditiveAsyncPreloader {
        private bool _loadedGame;
        void Awake(){
        }

        protected override void Update ()
        {
            base.Update ();
        }

        protected override IEnumerator ActivateScene(){
            _loadedGame = true;
            yield return null; 
        }

        public void StartGame(){
            // Calls made before the inherited flow has reached ActivateScene are ignored.
            if(_loadedGame){
                StartCoroutine(StartLoadingAndACtivatingScreen());
            }
        }

        private IEnumerator StartLoadingAndACtivatingScreen(){
            yield return StartCoroutine(base.ActivateScene()); 
            Messenger.Invoke("OnActivateGame");   
        }
    }
}
