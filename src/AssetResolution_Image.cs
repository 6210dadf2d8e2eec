using UnityEngine;
using UnityEngine.UI;

public static class AssetResolution_Image {
	public static void ConvertToResolution()
	{
		foreach(Image image in Object.FindObjectsOfType<Image>()){
			image.sprite = GetSprite(image.sprite);
		}
	}

	/// <summary>
	/// The sprite of the same name for the current resolution, e.g. "Logo" gives "Logo@2x".
	/// </summary>
	public static Sprite GetSprite(Sprite sprite)
	{
		if(!sprite){
			return sprite;
		}
		return Resources.Load<Sprite>(sprite.name + "@" + ResolutionManager.resolution + "x");
	}
}
