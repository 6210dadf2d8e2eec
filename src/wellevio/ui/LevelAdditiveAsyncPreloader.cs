/*
 * Loads the scene named by loadLevel additively in the background with activation held back; it
 * stays pending until some code sets allowSceneActivation to true. Start also converts asset
 * resolution after the base start-up.
 */
using UnityEngine;
using System.Collections;

namespace wellevio.ui
{
    public class LevelAdditiveAsyncPreloader : Preloader
    {
        protected override void Start()
        {
            Debug.LogWarning("Start LogosSplashPreloader");
            base.Start();
            ChangeAssetResolution.ConvertAssets();
        }

        protected override IEnumerator LoadPro()
        {
            Debug.LogWarning("ASYNC LOAD STARTED");
            levelAsyncOperation = Application.LoadLevelAdditiveAsync(Global.GetNameScene(loadLevel));
            levelAsyncOperation.allowSceneActivation = false;
            // With activation held back, the operation does not finish, so this coroutine
            // continues only after activation is allowed.
            yield return levelAsyncOperation;
            Debug.LogWarning("FINISH ASYNC LOAD STARTED");
        }


    }
}
