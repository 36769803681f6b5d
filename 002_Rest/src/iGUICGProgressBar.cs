using UnityEngine;

/// <summary>
/// This iGUI element encapsulates a standard progress bar,
/// which scales itself from min to max and adjusts its position.
/// Remember, do not call 'rect', 'width' or most position-changing events.
/// </summary>
public class iGUICGProgressBar : iGUI.iGUIImage
{
    private float _min = 0;
    private float _value = 0;
    private float _max = 100.0f;

    /// <summary>
    /// Sets or returns the minimum value.
    /// </summary>
    public float Min
    {
        get
        {
            return _min;
        }
        set
        {
            _min = value; ComputeWidth();
        }
    }

    /// <summary>
    /// Sets or returns the maximum value.
    /// </summary>
    public float Max
    {
        get
        {
            return _max;
        }
        set
        {
            _max = value; ComputeWidth();
        }
    }

    /// <summary>
    /// Sets or returns the current value.
    /// </summary>
    public float Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value; ComputeWidth();
        }
    }

    /// <summary>
    /// Gets or returns the ratio represented by this ProgressBar.
    /// </summary>
    public float Ratio
    {
        get
        {
            // For min 0, max 100 and value 25, this gives 0.25. Values outside min..max clamp to 0
            // or 1.
            float progressRatio = (_value - _min) / (_max - _min);
            // Ensure the progressRatio is in the correct range (0 to 1).
            progressRatio = Mathf.Min(Mathf.Max(0.0f, progressRatio), 1.0f);
            return progressRatio;
        }
        set
        {
            // The stored value is not clamped here. Only the width derived from Ratio is clamped.
            _value = _min + (_max - _min) * value; ComputeWidth();
        }
    }

    /// <summary>
    /// Sets the current, maximum and minimum values of this progress bar.
    /// </summary>
    /// <param name="min">The new minimum progress value.</param>
    /// <param name="max">The new maximum progress value.</param>
    /// <param name="value">The new value.</param>
    public void SetProgress(float min, float max, float value)
    {
        // All three are assigned before a single recompute, so the width never reflects a partial
        // update.
        _min = min; _max = max; _value = value; ComputeWidth();
    }

    /// <summary>
    /// The width is set to the clamped ratio from 0 to 1.
    /// </summary>
    private void ComputeWidth()
    {
        // Recompute width
        setWidth(Ratio);
    }
}
