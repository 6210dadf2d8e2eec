using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows texts in turn: each fades in, stays a while and fades out, unless asked to stay.
/// </summary>
public class ContextualTextController : MonoBehaviour {

	[SerializeField]
	[Header("TEXT")]
	private Text _text;
	[SerializeField]
	private CanvasGroup _canvasGroup;
	[SerializeField]
	[Header("TIME ON SCREEN")]
	private float _timeOnScreen;

	private Queue<(float seconds, string text, bool stay)> _queue = new Queue<(float, string, bool)>();
	private bool _playing;

	public void PlayEnterAndExitAnimation(float seconds, string text, bool stay)
	{
		_queue.Enqueue((seconds, text, stay));
		if(!_playing){
			StartCoroutine(PlayQueue());
		}
	}

	private IEnumerator PlayQueue()
	{
		_playing = true;
		while(_queue.Count > 0){
			var next = _queue.Dequeue();
			_text.text = next.text;
			yield return StartCoroutine(FadeInOut.FadeIn(_canvasGroup, 1f / next.seconds));
			yield return new WaitForSeconds(_timeOnScreen);
			if(!next.stay){
				yield return StartCoroutine(FadeInOut.FadeOut(_canvasGroup, 1f / next.seconds));
			}
		}
		_playing = false;
	}

	private void OnDisable()
	{
		// Its coroutine stops with the object, so the next text starts it again.
		_playing = false;
	}
}
