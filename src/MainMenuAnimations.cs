/// <summary>
/// The menu's screens, each with its camera spline.
/// </summary>
public enum MainMenuAnimations {
	mainMenu, practice
}
