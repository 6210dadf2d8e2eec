/*
 * Runs the photo-finish mini-game. After setup in Start, each OnCarStart message sends a car down
 * the track in the 3D view and on the mini-map, and the player presses to snap the moment it
 * crosses the line. The time manager measures the gap between the press and the crossing, and that
 * gap is shown with feedback from GetPerformanceFromTime. Practice mode reports to an intro
 * manager found by name. Race-day mode picks random cars and, after a set number of them, saves
 * the times and ends through IntroRaceDayGameManager.
 */
using UnityEngine;

public class PhotoFinishGameManager : GamesManagerBase, IGamesManager {

	[SerializeField]
	[Header("INFO CARS")]
	private CarPhotoFinish[] _carsPlaying;
	[SerializeField]
	[Header("CAR CONTROLLER")]
	private PhotoFinishCarController _car;
	[Header("CAMERA CONTROLLER")]
	[SerializeField]
	private CameraController _camera;
	[SerializeField]
	[Header("UI CONTROLLER")]
	private PhotoFinishUIController _photFinishUI;

	[Header("DESTROY GAME")]
	[SerializeField]
	private int _numOfCarsInRaceMode;

	[Header("FLASH")]
	[SerializeField]
	private GameObject _flash;


	private GameObject _introManagerGameObject;
	private IntroPhotoFinishGameManager _introManager;
	private TimeManagerPhotoFinish _timeManager;

	private bool _crossedLine;
	private bool _beforeCrossedLine;
	private int _numTries = 1;
	private int _numCarsRaceMode;
	private string[] _contextualTextsPractice = new string[] { "Attempt {0} / {1}", "Wait for the car" };
	private string[] _contextualTextsRace = new string[] { "Challenge  {0} / {1}", "Ready" };

	private int[] _timesSoundsCars = new int[]{9855, 26761, 440002, 58024};

	public override void Awake()
	{
		base.Awake();
		
		// The inspector field must hold a TimeManagerPhotoFinish, or this cast throws.
		_timeManager = (TimeManagerPhotoFinish)_timeManagerBase;

		if(!Global.RaceDay){
			_introManagerGameObject = GameObject.Find("IntroGameManagerPhotoFinish");
			if(_introManagerGameObject){
				_introManager = _introManagerGameObject.GetComponent<IntroPhotoFinishGameManager>();
				_introManager.InitGame(this);
			}
		}
	}

	public override void SubscriveEvents()
	{
		Messenger<int>.AddListener("OnCarStart", OnCarStart);
		Messenger.AddListener("OnCarCrossFinishLine", OnCarCrossFinishLine);
		Messenger.AddListener("OnCarDeleteLine", OnCarDeleteLine);
		Messenger.AddListener("OnFinishGame", FinishRace);
	}

	public override void UnsubscriveEvents()
	{
		Messenger<int>.RemoveListener("OnCarStart", OnCarStart);
		Messenger.RemoveListener("OnCarCrossFinishLine", OnCarCrossFinishLine);
		Messenger.RemoveListener("OnCarDeleteLine", OnCarDeleteLine);
		Messenger.RemoveListener("OnFinishGame", FinishRace);
	}

	public override void Start()
	{
		base.Start();

		if(!Global.RaceDay){
			FlurryStatsManager.Instance.LogEvent("ENTER_PHOTO_FINISH");
		}
		
		InitCarsInfo();
		_photFinishUI.Init(_carsPlaying);
		_timeManager.Init(_carsPlaying);
		// InitTimes receives _times by ref, so it can replace the record that base.Start created.
		_timeManager.InitTimes(ref _times);
		_car.Init(_carsPlaying);
		StartIntroAnimation();
	}

	private void StartIntroAnimation()
	{
		_camera.InitialAnimationCamera();
		if(SoundManager.instance){
			SoundManager.instance.PlaySound(Sounds.PhotoFinish);
			SoundManager.instance.SetParameter(Sounds.PhotoFinish, ParametersEnum.CarNumber, 0.5f);
		}
	}

	private void InitCarsInfo()
	{
		foreach (CarPhotoFinish car in _carsPlaying)
		{
			car.InitTimes();
		}
	}

	private void Update()
	{
		// While the player has pressed before the car crossed, the running gap is shown every
		// frame until a crossing or the delete line clears the flag.
		if(_beforeCrossedLine){
			_photFinishUI.SetTimesText(_timeManager.GetTimeAfterCrossing());
		}
	}

	public void StartRace()
	{
		if(Global.RaceDay){
			_numCarsRaceMode++;
		}
		_timeManager.StartTimer();
		_car.StartGame();
		_camera.StartGamePosCamera();
		_photFinishUI.StartGame();
	}

	private void ShowAttempts()
	{
		if(!Global.RaceDay){
			int numOfTries = 5;
			// Shows the attempt number over a fixed total of five; _numTries is raised only after
			// each car starts, so the first car shows 1.
			_contextualTextController.PlayEnterAndExitAnimation(0.25f, string.Format(_contextualTextsPractice[0], _numTries.ToString(), numOfTries.ToString()), false);
			_contextualTextController.PlayEnterAndExitAnimation(0.25f, _contextualTextsPractice[1], false);
		}else{
			// Race day shows the next game number, counting played games from one, over a fixed
			// total of eight.
			_contextualTextController.PlayEnterAndExitAnimation(0.25f, string.Format(_contextualTextsRace[0], (IntroRaceDayGameManager.Instance.NumberGameRacePlayed + 1).ToString(), 8.ToString()), false);
			_contextualTextController.PlayEnterAndExitAnimation(0.25f, _contextualTextsRace[1], false);
		}
	}

	public void RestartGame()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public override void PressedRaceButton()
	{
		// A press after the crossing settles the result at once; a press before it only marks the
		// early press and leaves OnCarCrossFinishLine to settle it.
		if(_crossedLine){
			_photFinishUI.ShowTime(_timeManager.GetTimeAfterCrossing(), GetPerformanceFromTime(_timeManager.GetTimeAfterCrossing()));
			_crossedLine = false;
			_timeManager.FinishCrossFinishLine();
			_photFinishUI.SetTimesText(_timeManager.GetTimeAfterCrossing());
		}else{
			_beforeCrossedLine = true;
			_timeManager.PressedBeforeCrossFinishLine();
		}
		// In both cases the press moves the camera, drops a ghost marker at the car's position,
		// hides the button and plays the flash.
		_camera.ChangePositionCamera();
		_car.AddGhostShadowCar();
		_photFinishUI.DisableButton();
		if(SoundManager.instance)
		{
			SoundManager.instance.PlaySound(Sounds.FlashCamera);
		}
		_flash.GetComponent<Animation>().Play();
	}

	private void OnCarStart(int car)
	{		
		if(Global.RaceDay){
			// Random.Range with ints excludes the upper bound, so the car index is 0 to 4.
			car = Random.Range(0, 5);
			// Checked before the count is raised, and StartRace counted one already, so the race
			// ends when a car would start after _numOfCarsInRaceMode have run; that car is not started.
			if(_numCarsRaceMode > _numOfCarsInRaceMode){
				FinishRace();
				IntroRaceDayGameManager.Instance.SaveTimes(_times);
				IntroRaceDayGameManager.Instance.FinishGame();
				return;
			}
			_numCarsRaceMode++;
		}
		_photFinishUI.MoveCar(car);
		_car.MoveCar(car);
		ShowAttempts();
		_timeManager.StartCar();
		if(SoundManager.instance)
		{
			SoundManager.instance.SetParameter(Sounds.PhotoFinish, ParametersEnum.CarNumber, _numTries);
		}
		_photFinishUI.EnableButton();
		_numTries++;
	}

	private void OnCarCrossFinishLine()
	{
		// A crossing without an earlier press is marked in the time manager and sets _crossedLine,
		// so that a later press settles the result; with an early press, the crossing ends that
		// measurement and shows the result.
		if(!_beforeCrossedLine){
			_timeManager.CrossFinishLine();
			_crossedLine = true;
		}else{
			_photFinishUI.ShowTime(_timeManager.GetTimeAfterCrossing(), GetPerformanceFromTime(_timeManager.GetTimeAfterCrossing()));
			_timeManager.FinishPressedBeforeCrossFinishLine();
			_photFinishUI.SetTimesText(_timeManager.GetTimeAfterCrossing());
			_beforeCrossedLine = false;
		}
	}

	private void OnCarDeleteLine()
	{
		_timeManager.FinishCrossFinishLine();
		// The gap is passed through Mathf.Abs, so the time and feedback shown are never negative.
		_photFinishUI.ShowTime(Mathf.Abs(_timeManager.GetTimeAfterCrossing()), GetPerformanceFromTime(Mathf.Abs(_timeManager.GetTimeAfterCrossing())));
		_photFinishUI.SetTimesText(Mathf.Abs(_timeManager.GetTimeAfterCrossing()));
		_photFinishUI.DisableButton();
		_beforeCrossedLine = false;
		_crossedLine = false;
	}

	public void FinishRace()
	{
		FinishGame();
		if(_introManagerGameObject){
			_introManager.FinishGame();
		}
		if(SoundManager.instance)
		{
			SoundManager.instance.StopSound(Sounds.PhotoFinish);
		}
	}

	/// <summary>
	/// Stopping the sound here as well keeps it from playing on when the object is disabled without
	/// FinishRace.
	/// </summary>
	private void OnDisable() {
		if(SoundManager.instance)
		{
			SoundManager.instance.StopSound(Sounds.PhotoFinish);
		}
	}
}
