using UnityEngine;

public class UILevelSelect : MonoBehaviour {

	/// <summary>
	/// Goes to the scene through the loading screen, which loads Global.NextLevelToLoad.
	/// </summary>
	public void GoToGame(int scene)
	{
		Global.NextLevelToLoad = (GameScenes)scene;
		Global.NameNextLevelToLoad = Global.GetNameScene(scene);
		Application.LoadLevel((int)GameScenes.Games_Loading);
	}
}
