// Stand-in for DOTween: DOFade eases an Image's alpha over the engine stand-in's frames.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public static class ImageTweens {
    public static void DOFade(this Image target, float endValue, float duration) => target.StartCoroutine(Fade(target, endValue, duration));

    static IEnumerator Fade(Image target, float endValue, float duration) {
        float from = target.color.a;
        for (float t = 0; t < duration; ) {
            yield return null;
            t += Time.deltaTime;
            target.color.a = Mathf.Lerp(from, endValue, t / duration);
        }
    }
}
