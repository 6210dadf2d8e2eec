/*
 * Runs a race day as one object kept alive across scene loads. Awake builds the game order: eight
 * states, with positions 1 to 6 shuffled and the first and last left in place. Each
 * "OnFinishGameOneTime" message stores the finished game's times, advances to the next state and
 * loads the race day loading scene after setting Global.NextLevelToLoad to the mapped game scene.
 * FinishGame passes all collected times to the results controller, and ExitRaceDay clears the race
 * day flag and destroys the manager.
 */
using UnityEngine;

public class IntroRaceDayGameManager : IntroGameManagerBase
{
    [SerializeField][Header("RACE DAY SCENES")]
    private GameScenes [] _raceDayScenes ;
    /// <summary>
    /// Position in _orderGamesRaceDay; it also equals the number of games already finished.
    /// </summary>
    private int _actualGameRaceState;
    public RaceDayStates ActualGameRaceState{
        get{ return _orderGamesRaceDay[_actualGameRaceState];}
    }
    public int NumberGameRacePlayed{
        get{ return _actualGameRaceState;}
    }
    [SerializeField][Header("RACE DAY LOADING SCREEN")]
    private GameScenes _raceDayLoading;
    private RaceDayStates[] _orderGamesRaceDay;
    private GameObject _results;
    private Times[] _resultsTimes;
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened manager.
    /// </summary>
    private static IntroRaceDayGameManager s_instance = null;
    public static IntroRaceDayGameManager Instance{
        get{return s_instance;}
    }
    private int _minNumToRandom = 1;
    private int _maxNumToRandom = 6;

    public override void Awake()
    {
        base.Awake();
        s_instance = this;
        Global.RaceDay = true;
        SubscriveEvents();
        InitRandomOrderGames();
        InitTimes();
    }

    private void SubscriveEvents(){
        Messenger<Times>.AddListener("OnFinishGameOneTime", RaceDayGoToNextGame);
    }

    private void OnDestroy(){
        Messenger<Times>.RemoveListener("OnFinishGameOneTime", RaceDayGoToNextGame);
        // RemoveListener ignores event names with no registered handlers.
        Messenger.RemoveListener("OnActivateGame", OnActivateGame);
    }

    public override void Start(){
        // Kept alive so the order, position and times survive the loads between games.
        DontDestroyOnLoad(gameObject);
        // A state's int value indexes _raceDayScenes, so that array needs an entry for each state
        // value.
        Global.NextLevelToLoad = _raceDayScenes[(int)_orderGamesRaceDay[_actualGameRaceState]];
        base.Start();
        StartCoroutine(SingletonGameObject<FullGameManager>.instance.InitCompetition());
        FlurryStatsManager.Instance.LogEvent("ENTER_RACE_DAY");
    }

    public void RaceDayGoToNextGame(Times times){
        // Times are saved under the state that just finished, before the position moves on.
        SaveTimes(times);
        _actualGameRaceState ++;
        Global.NextLevelToLoad = _raceDayScenes[(int)_orderGamesRaceDay[_actualGameRaceState]];
        // The loading scene's preloader reads Global.NextLevelToLoad, which is why it is set
        // first.
        Application.LoadLevelAsync(Global.GetNameScene(_raceDayLoading));
    }

    public void SaveTimes(Times times){
        _resultsTimes[(int)_orderGamesRaceDay[_actualGameRaceState]] = times;
    }

    public void ExitRaceDay(){
        Global.RaceDay = false;
        DestroyObjectsInTheScene();
    }

    private void DestroyObjectsInTheScene(){
        // Children are moved to a fresh root so they outlive this object; the loop always takes
        // child 0 because each move removes it from this transform.
        GameObject newParent = new GameObject();
        while(transform.childCount > 0){
            transform.GetChild(0).parent = newParent.transform;
        }
        Destroy(gameObject);
    }

    private void InitRandomOrderGames(){
        _orderGamesRaceDay = new RaceDayStates[8];
        for (int i = 0; i < 8; ++i){
            _orderGamesRaceDay[i] = (RaceDayStates)i;
        }
        // With the defaults 1 and 6 this holds six states; states 0 and 7 keep their positions,
        // giving an order such as 0,4,1,6,2,5,3,7.
        RaceDayStates[] arrayToShuffle = new RaceDayStates[_maxNumToRandom - _minNumToRandom + 1];
        for (int i = 0; i <= _maxNumToRandom - _minNumToRandom; ++i){
            arrayToShuffle[i] = (RaceDayStates)(_minNumToRandom + i);
        }
        ShuffleArray.Shuffle<RaceDayStates>(arrayToShuffle);
        for (int i = 0; i <= _maxNumToRandom - _minNumToRandom; ++i){
            _orderGamesRaceDay[_minNumToRandom + i] = arrayToShuffle[i];
        }
    }

    public void InitTimes(){
        // Indexed by state value, so there is one slot per state, not per position played.
        _resultsTimes = new Times[8];
    }

    public override void FinishGame(){
        base.FinishGame();
        _resultsController.InitTimes(_resultsTimes);
    }
}
