/*
 * Popup whose confirm action deletes saved game data and then hides the popup.
 */
using UnityEngine;

public class DeleteProgressPopup : PopupsBase {
	public override void Enter(){
        SingletonGameObject<FullGameManager>.instance.DeleteData();
        gameObject.SetActive(false);
    }
}
