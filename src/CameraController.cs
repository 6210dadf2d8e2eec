using UnityEngine;

/// <summary>
/// Puts the camera at the intro, game or photo mark.
/// </summary>
public class CameraController : MonoBehaviour {

	[SerializeField]
	[Header("CAMERA MARKS")]
	private Transform _introMark;
	[SerializeField]
	private Transform _gameMark;
	[SerializeField]
	private Transform _photoMark;

	public void InitialAnimationCamera()
	{
		MoveTo(_introMark);
	}

	public void StartGamePosCamera()
	{
		MoveTo(_gameMark);
	}

	public void ChangePositionCamera()
	{
		MoveTo(_photoMark);
	}

	private void MoveTo(Transform mark)
	{
		transform.position = mark.position;
		transform.rotation = mark.rotation;
	}
}
