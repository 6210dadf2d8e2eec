/*
 * Counts practice races through the OnFinishGameOneTime message and shows the results once the
 * configured number of races has been run.
 */
using UnityEngine;

public class IntroPracticeGameManager : IntroGameManagerBase {

	[Header("TIMES GAME")]
	[SerializeField]
	private int _maxNumberOfRaces;

	protected int _numTries = 1;

	public override void Awake()
	{
		base.Awake();
		SubscriveEvents();
	}

	private void SubscriveEvents()
	{
		Messenger<Times>.AddListener("OnFinishGameOneTime", RestartGame);
	}

	private void OnDestroy()
	{
		Messenger<Times>.RemoveListener("OnFinishGameOneTime", RestartGame);
		Messenger.RemoveListener("OnActivateGame", OnActivateGame);
	}

	private void RestartGame(Times times)
	{
		// With _maxNumberOfRaces 3, the first two finishes raise the count to 2 and 3 and call
		// FinishRace; the third raises it to 4 and ends the game.
		_numTries++;
		if(_numTries <= _maxNumberOfRaces){
			FinishRace();
		}else{
			FinishGame();
		}
	}

	public virtual void FinishRace()
	{

	}

	public int GetNumTries()
	{
		return _numTries;
	}
}
