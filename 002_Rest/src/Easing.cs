/*
 * Tweens one float from a start value to an end value over a duration. Each Ease call advances an
 * internal clock by the given delta, passes the clamped progress through an easing function,
 * interpolates, and can report the value to a callback. ResetEasing starts a fresh tween, and
 * UpdateEasing retargets a running one. Bezier supplies an alternative easing function built from
 * two control values.
 */
using UnityEngine;

public class Easing
{
  private float beginningValue;
  private float currentTime;
  private bool done;
  private float duration;
  private Easing.EasingFunction easingFunction;
  private Easing.EasingProgressCallback easingCallback;
  private object easingCallbackData;
  private float endValue;

  public Easing(
    float duration,
    float beginningValue,
    float endValue,
    Easing.EasingFunction function = null,
    Easing.EasingProgressCallback callback = null,
    object callbackData = null)
  {
    this.currentTime = 0.0f;
    this.duration = duration;
    this.beginningValue = beginningValue;
    this.endValue = endValue;
    // Without a function, the fourth-power ease-in-out below is used.
    this.easingFunction = function ?? new Easing.EasingFunction(Easing.QuadraticEase);
    this.easingCallback = callback;
    this.easingCallbackData = callbackData;
  }

  public void ResetEasing(
    float dur,
    float start,
    float end,
    Easing.EasingFunction function = null)
  {
    // Resetting clears done, so Finished reports false until the new tween completes.
    this.done = false;
    this.currentTime = 0.0f;
    this.duration = dur;
    this.beginningValue = start;
    this.endValue = end;
    this.easingFunction = function == null
      ? new Easing.EasingFunction(Easing.QuadraticEase)
      : function;
  }

  public void UpdateEasing(float start, float end)
  {
    this.beginningValue = start;
    this.endValue = end;
    // Keeps the remaining time and restarts the clock, e.g. duration 1 with 0.3 elapsed becomes a
    // 0.7 tween from the new start; done is left as it was.
    this.duration = Mathf.Max(this.duration - this.currentTime, 0f);
    this.currentTime = 0.0f;
  }

  public static float QuadraticEase(float percentage)
  {
    // Ease-in-out built from fourth powers: 0.25 maps to 0.03125, 0.5 maps to 0.5 from both
    // branches, and 0.75 maps to 0.96875.
    if ((double)percentage < 0.5)
      return (float) (8.0 * (double) Mathf.Pow(percentage, 4f));
    --percentage;
    return (float) (1.0 - 8.0 * (double) Mathf.Pow(percentage, 4f));
  }

  public bool Finished()
  {
    return this.done;
  }

  public float Ease(float deltaTime)
  {
    this.currentTime += deltaTime;
    // Progress is capped at 1, so the easing function never sees values above 1 and later calls
    // keep reporting done.
    float progress = Mathf.Min(this.currentTime / this.duration, 1f);
    if ((double) progress >= 1.0)
      this.done = true;
    float easedProgress = this.easingFunction(progress);
    // Linear interpolation by the eased progress: start 10, end 20 and eased 0.5 give 15.
    float value = (float) (this.endValue - (double) this.beginningValue) * easedProgress + this.beginningValue;
    Easing.EasingProgressCallback easingCallback = this.easingCallback;
    if (easingCallback != null)
      easingCallback(this.beginningValue, this.endValue, value, this.easingCallbackData);
    return value;
  }

  public class Bezier
  {
    public Easing.EasingFunction BezierFunction;
    private readonly float c1;
    private readonly float c2;

    public Bezier(float c1, float c2)
    {
      this.c1 = c1;
      this.c2 = c2;
      this.BezierFunction = new Easing.EasingFunction(this.BezierCurve);
    }

    private float B2(float t)
    {
      return 3f * Mathf.Pow(t, 2f) * (1f - t);
    }

    private float B3(float t)
    {
      return 3f * t * Mathf.Pow(1f - t, 2f);
    }

    private float B4(float t)
    {
      return Mathf.Pow(1f - t, 3f);
    }

    /// <summary>
    /// Evaluates a cubic Bézier with control values 0, c1, c2 and 1 at percent p, giving
    /// c1·3p(1-p)² + c2·3p²(1-p) + p³; with both controls at 0.5, p 0.5 gives 0.5.
    /// </summary>
    public float BezierCurve(float percent)
    {
      percent = 1f - percent;
      return (float) (this.c1 * (double) this.B2(percent) + this.c2 * (double) this.B3(percent)) + this.B4(percent);
    }
  }

  public delegate float EasingFunction(float percentage);

  public delegate void EasingProgressCallback(
    float start,
    float end,
    float current,
    object data);
}
