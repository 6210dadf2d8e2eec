/// <summary>
/// The build order of the scenes, the same as Global's list of names.
/// </summary>
public enum GameScenes {
	Preloader, Menu, Games_Loading,
	StartingGrid_Init, StartingGrid_Game,
	GearChange_Init, GearChange_Game,
	BrakingChallenge_Init, BrakingChallenge_Game,
	TyresChange_Init, TyresChange_Game,
	PhotoFinish_Init, PhotoFinish_Game,
	RaceGames_Init, RaceGames_Loading
}
