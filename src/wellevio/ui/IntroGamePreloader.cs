/*
 * Main menu preloader that starts practice play: it releases any pending background load, switches
 * the menu state to practice, records the chosen scene as both name and enum in Global, and loads
 * _gameScene.
 */
using wellevio.ui;
using UnityEngine;

namespace wellevio.ui{
	public class IntroGamePreloader : GamePreloader {
        [SerializeField]
	    private GameScenes _gameScene;
        public void GoToGame(int scene){
            if(levelAsyncOperation != null){
                // Allowing activation before clearing the reference keeps a pending load from
                // staying blocked.
                levelAsyncOperation.allowSceneActivation = true;
                levelAsyncOperation = null;
            }
            UIScreenHandlerMainMenu.ChangeScreen(GameMainMenuState.practice);
            Global.NameNextLevelToLoad = Global.GetNameScene(scene);
            Global.NextLevelToLoad = (GameScenes) scene;
            // _gameScene's int value is used as the build index.
            Application.LoadLevel((int)_gameScene);
        }
    }
}
