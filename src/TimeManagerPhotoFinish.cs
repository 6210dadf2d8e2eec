using UnityEngine;
using System.Collections;

/// <summary>
/// The photo-finish clock: it times the press against the crossing for each car, scores the car
/// into the game's Times and then sends the next car, or ends the game once Times is full.
/// </summary>
public class TimeManagerPhotoFinish : TimeManager {

	[SerializeField]
	[Header("PAUSE BEFORE EACH CAR")]
	private float _timeBetweenCars;
	[SerializeField]
	[Header("TIME TO PRESS AFTER CROSSING")]
	private float _timeToDeleteCar;

	private CarPhotoFinish[] _carsPlaying;
	private Times _times;
	private int _numCar;
	private float _carTime;
	private float _crossTime;
	private float _pressTime;
	private bool _running;
	private bool _crossed;
	private bool _pressed;
	private bool _finished;
	private float _finalTime;

	public void Init(CarPhotoFinish[] carsPlaying)
	{
		_carsPlaying = carsPlaying;
	}

	public void InitTimes(ref Times times)
	{
		_times = times;
	}

	public void StartTimer()
	{
		_numCar = 0;
		StartCoroutine(SendNextCar());
	}

	public void StartCar()
	{
		_carTime = 0;
		_running = true;
		_crossed = false;
		_pressed = false;
		_finished = false;
	}

	public void CrossFinishLine()
	{
		_crossTime = _carTime;
		_crossed = true;
	}

	public void PressedBeforeCrossFinishLine()
	{
		_pressTime = _carTime;
		_pressed = true;
	}

	/// <summary>
	/// Press time less crossing time: negative when the press came first. Until both have
	/// happened, the missing one is now, so the value counts while waiting.
	/// </summary>
	public float GetTimeAfterCrossing()
	{
		if(_finished){
			return _finalTime;
		}
		return (_pressed ? _pressTime : _carTime) - (_crossed ? _crossTime : _carTime);
	}

	public void FinishCrossFinishLine()
	{
		FinishCar();
	}

	public void FinishPressedBeforeCrossFinishLine()
	{
		FinishCar();
	}

	private void FinishCar()
	{
		_finalTime = GetTimeAfterCrossing();
		_finished = true;
		_running = false;
		_times.AddTime(_finalTime);
		StartCoroutine(SendNextCar());
	}

	private IEnumerator SendNextCar()
	{
		yield return new WaitForSeconds(_timeBetweenCars);
		if(_times.IsFull()){
			Messenger.Invoke("OnFinishGame");
		}else{
			Messenger<int>.Invoke("OnCarStart", _numCar++);
		}
	}

	private void Update()
	{
		if(!_running){
			return;
		}
		_carTime += Time.deltaTime;
		// A car that crossed and got no press in time leaves unscored by the player.
		if(_crossed && !_pressed && _carTime - _crossTime >= _timeToDeleteCar){
			_running = false;
			Messenger.Invoke("OnCarDeleteLine");
		}
	}
}
