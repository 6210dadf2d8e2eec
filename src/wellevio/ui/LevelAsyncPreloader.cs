/*
 * Loads the scene named by loadLevel in the background to replace the current one, holding back
 * activation until it is allowed. Start also converts asset resolution after the base start-up.
 */
using UnityEngine;
using System.Collections;

namespace wellevio.ui{
	public class LevelAsyncPreloader : Preloader {
        protected override void Start()
        {
            Debug.LogWarning("Start LogosSplashPreloader");
            base.Start();
            ChangeAssetResolution.ConvertAssets();
        }

        protected override IEnumerator LoadPro()
        {
            Debug.LogWarning("ASYNC LOAD STARTED");
            levelAsyncOperation = Application.LoadLevelAsync(Global.GetNameScene(loadLevel));
            levelAsyncOperation.allowSceneActivation = false;
            // The wait does not end until activation is allowed, so the finish log follows
            // activation.
            yield return levelAsyncOperation;
            Debug.LogWarning("FINISH ASYNC LOAD STARTED");
        }
    }
}
