using UnityEngine;

/// <summary>
/// Opens the menu on the chosen screen, and shows the competition popup the first time a
/// competition is available, with the menu's input blocked until the popup is entered.
/// </summary>
public class UIScreenHandlerMainMenu : MonoBehaviour {

	private static GameMainMenuState s_screen = GameMainMenuState.mainMenu;

	[SerializeField]
	[Header("MENU")]
	private MainMenuController _mainMenuController;
	[SerializeField]
	private CanvasGroup _menuInput;
	[SerializeField]
	[Header("POPUPS")]
	private EnterCompetitionPopup _competitionPopup;

	public static void ChangeScreen(GameMainMenuState state)
	{
		s_screen = state;
	}

	private void Start()
	{
		_mainMenuController.GoToMenu(s_screen.ToString());
		FullGameManager gameManager = SingletonGameObject<FullGameManager>.instance;
		if(gameManager.IsCompetitionAvailable && !gameManager.ShowedCompetitionPopup){
			_menuInput.blocksRaycasts = false;
			_competitionPopup.gameObject.SetActive(true);
			_competitionPopup.SetScreenHandler(this);
		}
	}

	public void EnableEvents()
	{
		_menuInput.blocksRaycasts = true;
	}
}
