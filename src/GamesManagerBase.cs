/*
 * Base for mini-game managers. On Start it builds a Times record sized for practice or race-day
 * play, schedules StartRace by name after a delay and switches the background track. Awake and
 * OnDestroy call SubscriveEvents and UnsubscriveEvents, which subclasses override. Subclasses use
 * GetPerformanceFromTime to turn a result into feedback text and sounds.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Controllers;

public class GamesManagerBase : MonoBehaviour, IGamesManager {

	[Header("NUM TIMES PLAY MINI GAME PRACTICE")]
	[SerializeField]
	protected int _numTimes;
	[SerializeField]
	[Header("NUM TIMES PLAY MINI GAME RACE DAY")]
	protected int _numTimesRaceDay;
	[SerializeField]
	[Header("TIME TO START GAME")]
	protected float _timeToStartGame;
	[SerializeField]
	[Header("TIME MANAGER")]
	protected TimeManager _timeManagerBase;
	[Header("DESTROY GAME")]
	[SerializeField]
	protected GameObject _objectToDestroyGame;
	[SerializeField]
	[Header("CONTEXTUAL TEXT CONTROLLER")]
	protected ContextualTextController _contextualTextController;
	[SerializeField]
	protected PerformanceResultsMinigames[] _contextualText;

	protected Times _times;
	protected int _numAtempt = 1;

	public virtual void Awake()
	{
		SubscriveEvents();
	}

	public virtual void SubscriveEvents()
	{

	}

	public virtual void OnDestroy()
	{
		UnsubscriveEvents();
	}

	public virtual void UnsubscriveEvents()
	{

	}

	public virtual void Start()
	{	
		if(!Global.RaceDay)
		{
			_times = new Times(_numTimes);
		}else{
			_times = new Times(_numTimesRaceDay);
		}

		// Invoke looks the method up by name after _timeToStartGame seconds, so renaming StartRace
		// stops the race from starting.
		Invoke("StartRace", _timeToStartGame);
		SingletonGameObject<SoundManager>.instance.SetParameter(Sounds.Background, ParametersEnum.Track, 0);
	}

	public virtual Times FinishGameAndGetTime()
	{
		FinishGame();
		return _times;
	}


	/// <summary>
	/// Checks seven bands of _contextualText in order, so the array needs at least seven entries.
	/// Entry 0 takes anything below its max, entry 6 takes anything at or above its max, and
	/// entries 1 to 5 take min &lt;= time &lt; max. The first match wins and plays its sound: poor
	/// at the two ends, perfect plus crowd for entry 3, and good otherwise. A time in no band, e.g.
	/// one between entry 0's max and entry 1's min, returns an empty string and plays nothing.
	/// </summary>
	public virtual string GetPerformanceFromTime(float time)
	{

		if(time < _contextualText[0]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedbackPoor);
			}
			return _contextualText[0]._textToShow;
		}else if(time >= _contextualText[1]._minTime && time < _contextualText[1]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedbackGood);
			}
			return _contextualText[1]._textToShow;
		}else if(time >= _contextualText[2]._minTime && time < _contextualText[2]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedbackGood);
			}
			return _contextualText[2]._textToShow;
		}else if(time >= _contextualText[3]._minTime && time < _contextualText[3]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedBackPerfect);
				SoundManager.instance.PlaySound(Sounds.PerfectCrowd);
			}
			return _contextualText[3]._textToShow;
		}else if(time >= _contextualText[4]._minTime && time < _contextualText[4]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedbackGood);
			}
			return _contextualText[4]._textToShow;
		}else if(time >= _contextualText[5]._minTime && time < _contextualText[5]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedbackGood);
			}
			return _contextualText[5]._textToShow;
		}else if(time >= _contextualText[6]._maxTime){
			if(SoundManager.instance)
			{
				SoundManager.instance.PlaySound(Sounds.FeedbackPoor);
			}
			return _contextualText[6]._textToShow;
		}
		
		return string.Empty;
	}

	public void StartRace()
	{
	}

	public void FinishRace()
	{
	}

	public virtual void PressedRaceButton()
	{
		if(SoundManager.instance)
		{
			SoundManager.instance.PlaySound(Sounds.UI_IngameDown);
		}
	}

	public void FinishGame()
	{
		// Hides the game root rather than destroying it, so its components stay alive.
		_objectToDestroyGame.SetActive(false);
	}
}
