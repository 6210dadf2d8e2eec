public enum GameMainMenuState {
	mainMenu, practice
}
