/*
 * Loading screen that shows a watch hand turning for a fixed time before the loaded scene may
 * activate. Its ActivateScene override waits until the end of the frame and then starts the timer.
 * Update rotates the hand, and once the time is up it resets the hand and allows activation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace wellevio.ui{
    public class WatchLoadingPreloader : LevelAsyncPreloader{
        [SerializeField]
        private float _timeToWaitToLoadNextLevel;
        [SerializeField]
        private RectTransform _secondHand;
        float _timePassed;
        float _speed;
        bool _startAnim;
        protected override void Start(){
            loadLevel = Global.NextLevelToLoad;
            base.Start();
            // Degrees per second for one full turn over the wait, e.g. 4 s gives 90; the float
            // field keeps the division in floating point.
            _speed = 360/_timeToWaitToLoadNextLevel;
        }

        protected override void Update(){
            base.Update();
            if(_startAnim){
                _timePassed += Time.deltaTime;
                if(_timePassed > _timeToWaitToLoadNextLevel){
                    _secondHand.localEulerAngles = new Vector3(0,0,0);
                    // Activation is allowed once and the reference is cleared; later frames only
                    // reset the hand.
                    if(levelAsyncOperation != null){
                        levelAsyncOperation.allowSceneActivation = true;
                        levelAsyncOperation = null;
                    }
                }else{
                    // The negative z angle turns the hand clockwise, e.g. 2 s into a 4 s wait
                    // gives -180 degrees.
                    _secondHand.localEulerAngles = new Vector3(0,0,-_timePassed * _speed);
                }
            }
        }

        protected override IEnumerator ActivateScene()
        {
            yield return new WaitForEndOfFrame();
            _startAnim = true;
        }
    }
}
