/*
 * Fades an opacity linearly from a start value to an end value, driven by a coroutine started
 * through the injected CoroutineCreator. Start pushes the start opacity and enables the target.
 * Each frame, the coroutine adds the frame time, pushes the interpolated value and keeps clicks
 * ignored. Finish runs once, at the end of the fade or through FinishImmediately: it sets the end
 * opacity, keeps the target enabled only when end is about 1, restores clicks and calls OnFinish.
 */
using UnityEngine;
using System;
using System.Collections;

public class FadeOp {
  private float start;
  private float end;
  private float duration;
  private Action<float> opacitySetValue;
  private Action<bool> enabledSetValue;
  private Action<bool> ignoreClicksSetValue;

  public bool Finished { get; private set; }
  public Action OnFinish = () => {};

  private float opacityVector;

  public void Start(float startOpacity, float endOpacity, float durationInSeconds, Action<float> opacitySetter, Action<bool> enabledSetter, Action<bool> ignoreClicksSetter = null) {
    start = startOpacity;
    end = endOpacity;
    duration = durationInSeconds;
    opacitySetValue = opacitySetter;
    enabledSetValue = enabledSetter;
    ignoreClicksSetValue = ignoreClicksSetter;
    opacityVector = end - start;

    Finished = false;

    if (opacitySetValue != null) {
      opacitySetValue(start);
    }

    if (enabledSetValue != null) {
      enabledSetValue(true);
    }

    Injector.Instance.Get<CoroutineCreator>().StartCoroutine(Fader());
  }

  public void FinishImmediately() {
    Finish();
  }

  private IEnumerator Fader() {
    float fadeTime = 0f;
    while (fadeTime < duration) {
      if (Finished) {
        yield break;
      }

      fadeTime += Time.deltaTime;
      if (opacitySetValue != null) {
        // With start 1, end 0 and duration 2, a fadeTime of 0.5 gives 1 + 0.25 × -1 = 0.75.
        opacitySetValue(start + fadeTime / duration * opacityVector);
      }

      if (ignoreClicksSetValue != null) {
        ignoreClicksSetValue(true);
      }

      yield return null;
    }

    Finish();
  }

  private void Finish() {
    if (!Finished) {
      Finished = true;
      if (opacitySetValue != null) {
        opacitySetValue(end);
      }
      if (enabledSetValue != null) {
        enabledSetValue(Mathf.Approximately(end, 1f));
      }

      if (ignoreClicksSetValue != null) {
        ignoreClicksSetValue(false);
      }

      if (OnFinish != null) {
        OnFinish();
      }
    }
  }
}
