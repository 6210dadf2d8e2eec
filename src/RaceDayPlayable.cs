/*
 * Each time the button is enabled, its click action is rebuilt based on the TestDriver
 * achievement: with it, the button is fully opaque and opens race day; without it, the button is
 * half transparent and shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceDayPlayable : MonoBehaviour {
    [SerializeField] [Header("GAMEOBJECT TO RACE DAY")]
    protected GameObject _mainMenuGameObject;
    [SerializeField] [Header("POPUP RACE DAY")]
    protected GameObject _popup;

    private void OnEnable(){
        // Existing listeners are cleared first so repeated enables don't stack click handlers.
        GetComponent<Button>().onClick.RemoveAllListeners();
        if(SingletonGameObject<SocialManager>.instance.ContainAchievement(AchievementsNames.TestDriver)){
            GetComponent<CanvasGroup>().alpha = 1;
            GetComponent<Button>().onClick.AddListener(() => {GoTORace();});
        }else{
            GetComponent<CanvasGroup>().alpha = 0.5f;
            GetComponent<Button>().onClick.AddListener(() => {ShowPopup();});
        }
    }

    private void GoTORace(){
        // Race day starts through the main menu's UILevelSelect, using RaceGames_Init's scene
        // number.
        _mainMenuGameObject.GetComponent<UILevelSelect>().GoToGame((int)GameScenes.RaceGames_Init);
    }

    private void ShowPopup(){
        _popup.SetActive(true);
    }

    public void ClosePopup(){
        _popup.SetActive(false);
    }
}
