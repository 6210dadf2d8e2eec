/*
 * Background-loads the next scene while playing a logo sequence: wait, fade out the splash screen,
 * fade in the first logo, wait, fade it out, fade in the second logo, wait and fade it out. Update
 * suppresses the inherited per-frame logic until that sequence has set _finishedLogos. With the
 * defaults of 2 s waits and 0.5 s fades, the sequence lasts at least 3 × 2 + 5 × 0.5 = 8.5 s.
 */
using UnityEngine;
using System.Collections;

namespace wellevio.ui{
	public class LogoSplashPreloader : LevelAsyncPreloader {
		[SerializeField] [Header("LOGOS")]
		protected CanvasGroup _splashScreen;
		[SerializeField]
		protected CanvasGroup _dorvotroZalranoLogo ;
		[SerializeField]
		protected CanvasGroup _jalsaLioLogo; 
		
		[SerializeField] [Header("TIMES")]
		protected float _timeToWaitLogo = 2f;
		[SerializeField]
		protected float _timeFadeInOut = 0.5f;
		
		private bool _finishedLogos;
		private float _speed;

		protected override void Start(){
		    base.Start();
		    // Converts fade duration to alpha per second, e.g. 0.5 s gives 2; a duration of 0
		    // gives infinite speed, so each fade completes in one frame.
		    _speed = 1f/_timeFadeInOut;
		    StartCoroutine(FadeLogos());
		}

		private IEnumerator FadeLogos(){
		    yield return new WaitForSeconds(_timeToWaitLogo);
		    yield return StartCoroutine(FadeInOut.FadeOut(_splashScreen, _speed));
		    yield return StartCoroutine(FadeInOut.FadeIn(_dorvotroZalranoLogo,_speed));
		    
		    yield return new WaitForSeconds(_timeToWaitLogo);
		    yield return StartCoroutine(FadeInOut.FadeOut(_dorvotroZalranoLogo,_speed));
		    yield return StartCoroutine(FadeInOut.FadeIn(_jalsaLioLogo,_speed));

		    yield return new WaitForSeconds(_timeToWaitLogo);
		    yield return StartCoroutine(FadeInOut.FadeOut(_jalsaLioLogo,_speed));
		    
		    _finishedLogos = true;
		}

		protected override void Update ()
		{
		    // Until the logos finish, nothing from the base Update runs.
		    if(_finishedLogos)
		    {
		        base.Update();
		    }
		}
	}
}
