/*
 * Front for the photo-finish UI. It passes cars to the mini-map, writes times with feedback into
 * the time text, and fades the snap button in and out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotoFinishUIController : MonoBehaviour {

	[SerializeField]
	private MiniMapController _miniMap;
	[SerializeField]
	private GameObject _textTime;
	[SerializeField]
	private GameObject _snapButton;

	private CarPhotoFinish[] _carsPlaying;

	public void Init(CarPhotoFinish[] carsPlaying)
	{
		_carsPlaying = carsPlaying;
	}

	public void StartGame()
	{
		_miniMap.gameObject.SetActive(true);
		// Init must have stored the cars before this, because the mini-map derives their speeds
		// from them here.
		_miniMap.Init(_carsPlaying);
		_miniMap.StartGame();
	}

	public void SetTimesText(float time)
	{
		_textTime.GetComponent<ShowTimesAndFeedback>().SetNumberText(Global.GetPrintedTime(time));
	}

	public void MoveCar(int car)
	{
		_miniMap.MoveCar(car);
	}

	public void ShowTime(float time, string feedback)
	{
		_textTime.GetComponent<ShowTimesAndFeedback>().StartTimerFadeOut(time, feedback);
		_textTime.GetComponent<ShowTimesAndFeedback>().SetNumberText(Global.GetPrintedTime(time));
	}

	public void EnableButton()
	{
		// Clicks are enabled only after the one-second fade-in ends, while DisableButton blocks
		// them at once, so the button cannot be pressed while it is fading.
		StartCoroutine(FadeInOut.FadeIn(_snapButton.GetComponent<CanvasGroup>(), 1f, (() => { _snapButton.GetComponent<CanvasGroup>().blocksRaycasts = true; })));
	}

	public void DisableButton()
	{
		_snapButton.GetComponent<CanvasGroup>().blocksRaycasts = false;
		StartCoroutine(FadeInOut.FadeOut(_snapButton.GetComponent<CanvasGroup>(), 1f, null));
	}
}
