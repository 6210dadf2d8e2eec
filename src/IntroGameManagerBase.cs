/*
 * Base for a mini-game's intro screen. It waits for the OnActivateGame message, then drops the
 * intro object and the preloader and frees unused assets. StartGame hands off to the preloader and
 * FinishGame shows the results screen.
 */
using UnityEngine;
using wellevio.ui;

public class IntroGameManagerBase : MonoBehaviour {

	[Header("INIT GAMEOBJECTS")]
	[SerializeField]
	protected GamePreloader _preloaderGame;
	[SerializeField]
	protected GameObject _introGameObject;
	[SerializeField]
	[Header("SCREEN HANDLER INIT GAMES")]
	protected UIScreenHandlerInitGames _screenHandler;
	[SerializeField]
	[Header("RESULTS")]
	protected ResultsControllerBase _resultsController;
	[SerializeField]
	protected float _maxTimeInResults;

	protected Times _times;

	public virtual void Awake()
	{
		Messenger.AddListener("OnActivateGame", OnActivateGame);
	}

	public virtual void OnActivateGame()
	{
		Destroy(_introGameObject);
		_introGameObject = null;
		if(_preloaderGame){
			Messenger.RemoveListener("OnActivateGame", OnActivateGame);
		}
		_preloaderGame = null;
		// References are cleared first, so the destroyed intro and preloader no longer keep their
		// assets reachable for this unload.
		Resources.UnloadUnusedAssets();
	}

	public virtual void StartGame()
	{
		// Needs _preloaderGame, so it must run before OnActivateGame clears it.
		_preloaderGame.StartGame();
		if(SoundManager.instance)
		{
			SoundManager.instance.PlaySound(Sounds.UI_tutorialGameStart);
		}
	}

	public virtual void Start () {
	}

	public virtual void Update () {
	
	}

	public virtual void FinishGame()
	{
		_screenHandler.ShowResults();
	}
}
