/*
 * Rescales sprite, image and button assets to the current resolution factor, then unloads unused
 * assets and forces a garbage collection.
 */
using UnityEngine;

public static class ChangeAssetResolution {
    public static void ConvertAssets () {
        // A factor of exactly 1 skips all conversion and cleanup.
        if(ResolutionManager.resolution == 1){
            return;
        }

        Debug.Log("Changing resolution to: " + ResolutionManager.resolution + "x");
        AssetResolution_SpriteRenderer.ConvertToResolution();
        AssetResolution_Image.ConvertToResolution();
        AssetResolution_Button.ConvertToResolution();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
