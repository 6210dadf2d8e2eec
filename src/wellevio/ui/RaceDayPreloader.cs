/*
 * Race day preloader that stops ambient sound and loads the game stored in Global.NextLevelToLoad.
 * GoToGame leaves race day: it releases any pending load, switches the menu to the main menu,
 * tells the race day manager to exit and loads _gameScene by build index.
 */
using UnityEngine;

namespace wellevio.ui{
	public class RaceDayPreloader : GamePreloader {
		[SerializeField]
		private GameScenes _gameScene;

        protected override void Start(){
            SingletonGameObject<SoundManager>.instance.StopSound(Sounds.Ambient);
            loadLevel = Global.NextLevelToLoad;
            base.Start();
        }

        public virtual void GoToGame(int scene){
            if(levelAsyncOperation != null){
                levelAsyncOperation.allowSceneActivation = true;
                levelAsyncOperation = null;
            }
            UIScreenHandlerMainMenu.ChangeScreen(GameMainMenuState.mainMenu);
            // The manager's Instance must exist, which holds only while a race day is active.
            IntroRaceDayGameManager.Instance.ExitRaceDay();
            Application.LoadLevel((int)_gameScene);
        }
    }

}
