/*
 * Sets the TextMesh text from LocKey when it wakes. Whenever it is enabled, it shrinks the font so
 * the rendered text is no wider than a fraction of BackgroundMesh's width. With RunOnlyOnce, the
 * component destroys itself after its first enable.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class LocalizedTextMesh : MonoBehaviour, ILoggable
{
    public string LocKey;
    public bool RunOnlyOnce = true;
    public MeshRenderer BackgroundMesh;
    public float DesiredWidthRelativeToBackground = 1.0f;

    private TextMesh _textMesh;
    /// <summary>
    /// Font size captured at Awake, used as the starting size and upper bound for each fit.
    /// </summary>
    private int _maxFontSize;

    void Awake()
    {
        _textMesh = GetComponent<TextMesh>();
        _maxFontSize = Mathf.Max(0, _textMesh.fontSize);
        DesiredWidthRelativeToBackground = Mathf.Clamp01(DesiredWidthRelativeToBackground);

        if (LocalizationManager.Instance != null)
        {
            _textMesh.text = LocalizationManager.Instance.Localize(LocKey);
        }
        else
        {
            this.LogError("Localization manager has not been initialized. LocalizedTextMesh (" + name + ") string could not be set.", gameObject);
        }        
    }

    void OnEnable()
    {
        if (BackgroundMesh != null)
        {
            // Fitting only works when BackgroundMesh is assigned; otherwise an error is logged and
            // the font size is left as it is.
            ScaleFontToFitWidth();   
        }
        else
        {
            this.LogError("Could not find BackgroundMesh in LocalizedTextMesh (" + name+ "). Localized text could not be resized.", gameObject);
        }

        if (RunOnlyOnce)
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Example: background 5 wide with fraction 0.6 allows a width of 3; text 4 wide gives a scale
    /// of 0.75, so font size 40 becomes 30. Text that is already narrower clamps to 1 and keeps the
    /// captured size.
    /// </summary>
    void ScaleFontToFitWidth()
    {   
        // Reset first so the renderer bounds measure text at the full size before scaling.
        _textMesh.fontSize = _maxFontSize;
        Bounds bounds = _textMesh.GetComponent<Renderer>().bounds;

        float textWidth = bounds.size.x;
        float desiredWidth = DesiredWidthRelativeToBackground * BackgroundMesh.bounds.size.x;
        float reductionScale = Mathf.Clamp01(desiredWidth / textWidth);
        _textMesh.fontSize = Mathf.RoundToInt(reductionScale * _textMesh.fontSize);
    }
}
