using UnityEngine;

/// <summary>
/// The practice intro of the photo finish: at the end it shows the game's times in the results.
/// </summary>
public class IntroPhotoFinishGameManager : IntroPracticeGameManager {

	private IGamesManager _game;

	public void InitGame(IGamesManager game)
	{
		_game = game;
	}

	public override void FinishGame()
	{
		_resultsController.InitTimes(new Times[] { _game.FinishGameAndGetTime() });
		base.FinishGame();
	}
}
