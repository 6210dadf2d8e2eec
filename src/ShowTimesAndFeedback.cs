using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The time panel: the number, and the feedback that fades out after a while.
/// </summary>
public class ShowTimesAndFeedback : MonoBehaviour {

	[SerializeField]
	[Header("TEXTS")]
	private Text _numberText;
	[SerializeField]
	private Text _feedbackText;
	[SerializeField]
	[Header("PANEL")]
	private CanvasGroup _panel;
	[SerializeField]
	private float _timeToFadeOut;

	public void SetNumberText(string number)
	{
		_numberText.text = number;
	}

	public void StartTimerFadeOut(float time, string feedback)
	{
		_feedbackText.text = feedback;
		_panel.alpha = 1;
		StartCoroutine(FadeOutAfterWait());
	}

	private IEnumerator FadeOutAfterWait()
	{
		yield return new WaitForSeconds(_timeToFadeOut);
		yield return StartCoroutine(FadeInOut.FadeOut(_panel, 2f));
	}
}
