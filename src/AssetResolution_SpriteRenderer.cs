using UnityEngine;

public static class AssetResolution_SpriteRenderer {
	/// <summary>
	/// Each sprite in the scenes takes the one named "name@Nx" for the current resolution.
	/// </summary>
	public static void ConvertToResolution()
	{
		foreach(SpriteRenderer renderer in Object.FindObjectsOfType<SpriteRenderer>()){
			renderer.sprite = AssetResolution_Image.GetSprite(renderer.sprite);
		}
	}
}
