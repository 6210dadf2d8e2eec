/*
 * Coroutines that move a CanvasGroup's alpha up or down by speed per second, then run an optional
 * callback.
 */
using UnityEngine;
using System.Collections;

public class FadeInOut{
    public static IEnumerator FadeIn(CanvasGroup logo, float speed, System.Action onComplete = null){
        // The rate is alpha per second, so a speed of 2 completes a full fade in about half a
        // second.
        while(logo.alpha < 1){
            logo.alpha += Time.deltaTime * speed;
            yield return null;
        }

        if(onComplete != null){
            onComplete();
        }
        yield return null;
    }

    public static IEnumerator FadeOut(CanvasGroup logo, float speed, System.Action onComplete = null){
        while(logo.alpha > 0){
            logo.alpha -= Time.deltaTime * speed;
            yield return null;
        }

        if(onComplete != null){
            onComplete();
        }
        
        yield return null;
    }
}
