/*
 * Drives the mini-map of the photo-finish game. Two car icons are reused: each is started at the
 * start marker, advanced in steps every frame while the game runs, and hidden once past the delete
 * marker. Init must run before MoveCar, because it gives each car its speed from the
 * start-to-finish distance and stores the array that MoveCar indexes.
 */
using UnityEngine;

public class MiniMapController : MonoBehaviour {

	[SerializeField]
	private float _stepMovement;

	[SerializeField]
	private GameObject _car1;
	[SerializeField]
	private GameObject _car2;
	[SerializeField]
	private Transform _startPos;
	[SerializeField]
	private Transform _finishPos;
	[SerializeField]
	private Transform _deletePos;
	[SerializeField]
	private Transform _finishLine;

	private CarPhotoFinish[] _carsPlaying;
	private float _distance;

	private bool _startGame;
	private float _velocityCar1;
	private float _velocityCar2;
	private int _numCar;
	private GameObject _nextCarToMove;
	private float _nextVelocity;

	private float _actualTime1;
	private float _actualTime2;

	public void Init (CarPhotoFinish[] carsPlaying) {
		_carsPlaying = carsPlaying;
		
		_distance = _finishPos.localPosition.x - _startPos.localPosition.x;
		foreach (CarPhotoFinish car in _carsPlaying) {
			car.InitSpeed(_distance);
		}
	}

	public Vector3 GetFinishLinePos()
	{
		return new Vector3(_finishLine.localPosition.x, _finishLine.localPosition.y, 0f);
	}

	public void StartGame()
	{
		_startGame = true;
	}

	private void StartMovingCar ()
	{
		// Uses the first idle icon; when both icons are already moving, the request is dropped.
		if(!_car1.activeSelf){
			_car1.SetActive(true);
			_velocityCar1 = _carsPlaying[_numCar].Velocity;
			_car1.transform.localPosition = _startPos.localPosition;
		}else if(!_car2.activeSelf){
			_car2.SetActive(true);
			_velocityCar2 = _carsPlaying[_numCar].Velocity;
			_car2.transform.localPosition = _startPos.localPosition;
		}			
	}

	public void MoveCar(int car){
		_numCar = car;
		StartMovingCar();
	}

	private void MovingCar(){
		if(_car1.activeSelf){
			_actualTime1 += Time.deltaTime;
			// Time is saved up until it exceeds _stepMovement, then the icon jumps by velocity
			// times the saved time, which keeps the average speed while moving in visible steps.
			// For example, a 0.1 step at 30 fps makes the icon jump about every fourth frame, by
			// roughly velocity × 0.133.
			if(_actualTime1 > _stepMovement){
				_car1.transform.localPosition += new Vector3(_velocityCar1 * _actualTime1, 0f, 0f);
				_actualTime1 = 0f;
			}
		}
		
		if(_car2.activeSelf){
			_actualTime2 += Time.deltaTime;
			if(_actualTime2 > _stepMovement){
				_car2.transform.localPosition += new Vector3(_velocityCar2 * _actualTime2, 0f, 0f);
				_actualTime2 = 0f;
			}
		}
	}

	private void CheckIfCarFinished()
	{
		if(_car1.transform.localPosition.x > _deletePos.localPosition.x){
			_car1.SetActive(false);
		}
		
		if(_car2.transform.localPosition.x > _deletePos.localPosition.x){
			_car2.SetActive(false);
		}
	}

	private void Update() {
		if(_startGame){
			MovingCar();
			CheckIfCarFinished();
		}
	}
}
