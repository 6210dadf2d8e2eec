/*
 * Moves the 3D car of the photo-finish game along local z so that it reaches the finish marker
 * exactly when the chosen car's TimeToFinish has passed. It also places the car in a lane along x
 * by car index, and reports each trigger contact as OnCarCrossFinishLine.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class PhotoFinishCarController : MonoBehaviour {

	[SerializeField]
	private Transform _finishLine;
	[SerializeField]
	private float _speedCar;

	[SerializeField]
	private Transform _startPos;
	[SerializeField]
	private Transform _finishPos;
	[SerializeField]
	private Transform _deletePos;
	[SerializeField]
	private Transform _initDepthCar;
	[SerializeField]
	private Transform _finalDepthCar;

	private CarPhotoFinish[] _carsPlaying;

	private int _numCar;
	private bool _startGame;
	private float _velocityCar;
	private float _actualTime;
	private float _timeToStartMoving;
	private float _depthEachTime;

	private void Start()
	{
	}

	public void Init(CarPhotoFinish[] carsPlaying)
	{
		_carsPlaying = carsPlaying;
		InitDepthCar();
	}

	private void InitDepthCar()
	{
		// Spreads the lanes evenly from the initial to the final depth marker; e.g. markers at x 0
		// and 2 with five cars give a step of 0.5, so car 4 sits at 2. Needs at least two cars,
		// because the divisor is the car count minus one.
		_depthEachTime = (_finalDepthCar.localPosition.x - _initDepthCar.localPosition.x) / (_carsPlaying.Length - 1);
	}

	public void MoveCar(int car)
	{
		_numCar = car;
		_startGame = true;
		_timeToStartMoving = _carsPlaying[car].TimeToFinish;
		float distance = (_finishPos.localPosition.z - _startPos.localPosition.z) * _speedCar;
		_velocityCar = distance / _timeToStartMoving;

		// Placing the car that distance behind the finish and moving it at distance / time brings
		// it to the finish after exactly that time. For example, finish 10, start 0, speed factor
		// 2 and time 4 give a distance of 20, a start at z -10 and a velocity of 5.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, _finishPos.localPosition.z - distance);
		Quaternion newrot = Quaternion.identity;
        newrot.eulerAngles = new Vector3(0,180,0);
        transform.localRotation = newrot;
		MoveCarInDepth();
	}

	private void MoveCarInDepth(){
		transform.localPosition = new Vector3(_initDepthCar.localPosition.x + (_numCar * _depthEachTime), transform.localPosition.y, transform.localPosition.z);
	}

	private void Update()
	{
		if(_startGame){
			_actualTime += Time.deltaTime;
			MovingCar();
			CheckIfCarFinished();
		}
	}

	private void MovingCar(){
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + (_velocityCar * Time.deltaTime));
	}

	private void CheckIfCarFinished()
	{
		if(transform.localPosition.z > _deletePos.localPosition.z){
			_startGame = false;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Fires for any collider that enters the trigger.
		Messenger.Invoke("OnCarCrossFinishLine");
	}

	public void StartGame()
	{
		// Removes the Curvy spline follower so that it no longer sets the car's position while
		// MoveCar and Update drive it.
		Destroy(GetComponent<FollowSpline>());
	}

	public void MoveFinishLineToMatchMiniMap(Vector3 pos){
		_finishLine.localPosition = pos;
	}

	public void AddGhostShadowCar()
	{
		GameObject ghostCar = (GameObject)Instantiate(Resources.Load("GhostCar"));
		ghostCar.transform.position = Vector3.zero;
		ghostCar.transform.position = new Vector3(transform.position.x, 0.01f, transform.position.z + 0.17f);
		Quaternion newrot = Quaternion.identity;
        newrot.eulerAngles = new Vector3(90,0,0);
        ghostCar.transform.rotation = newrot;
	}
}
