using UnityEngine;
using UnityEngine.UI;

public static class AssetResolution_Button {
	public static void ConvertToResolution()
	{
		foreach(Button button in Object.FindObjectsOfType<Button>()){
			SpriteState state = button.spriteState;
			state.pressedSprite = AssetResolution_Image.GetSprite(state.pressedSprite);
			button.spriteState = state;
		}
	}
}
