/*
 * Popup whose confirm action records that the competition popup was shown, re-enables the main
 * menu's events and destroys the popup.
 */
using UnityEngine;

public class EnterCompetitionPopup : PopupsBase {
    private UIScreenHandlerMainMenu _handlerMenu;
	public override void Enter(){
        SingletonGameObject<FullGameManager>.instance.ShowedCompetitionPopup = true;
        // SetScreenHandler must run before Enter, or _handlerMenu is still null here.
        _handlerMenu.EnableEvents();
        Destroy(gameObject);
    }
    public void SetScreenHandler(UIScreenHandlerMainMenu handler){
        _handlerMenu = handler;
    }
}
