using UnityEngine;

/// <summary>
/// One car of the round: when it reaches the finish and how fast it moves on a track of a given
/// length.
/// </summary>
[System.Serializable]
public class CarPhotoFinish {

	[SerializeField]
	[Header("TIME TO FINISH")]
	private float _minTimeToFinish;
	[SerializeField]
	private float _maxTimeToFinish;

	public float TimeToFinish { get; private set; }
	public float Velocity { get; private set; }

	public void InitTimes()
	{
		TimeToFinish = Random.Range(_minTimeToFinish, _maxTimeToFinish);
	}

	public void InitSpeed(float distance)
	{
		Velocity = distance / TimeToFinish;
	}
}
