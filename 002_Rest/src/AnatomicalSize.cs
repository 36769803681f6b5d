/*
 * Resizes the iGUI element on the same GameObject to a physical size in finger or thumb units each
 * time the component is enabled. ApplySize reads the element's current rectangle, gets a DPI from
 * FindDpi, converts each chosen dimension through DpiUtil and writes the rectangle back. A
 * dimension that is switched off, or whose current magnitude is 2 pixels or less, keeps its value,
 * and a DPI that is not positive leaves both dimensions unchanged.
 */
using UnityEngine;

/// <summary>
/// Adjust size of component to some realistic size.
/// </summary>
public class AnatomicalSize : MonoBehaviour
{
    public enum Unit
    {
        Finger, 
        Thumb
    };

    /// <summary>
    /// Filled by injection; when it is null, FindDpi asks Injector.Instance for a Domain instead.
    /// </summary>
    [Inject]
    private Domain _domain;

    public float Width;
    public Unit WidthUnit = Unit.Finger;
    public float Height;
    public Unit HeightUnit = Unit.Finger;

    public bool UseExplicitDpi = false;
    public float ExplicitDpi = 0f;

    public bool ModifyWidth = true;
    public bool ModifyHeight = true;


    private void OnEnable()
    {
        ApplySize();
    }
    
    public void ApplySize()
    {
        iGUI.iGUIElement iGuiElement = gameObject.GetComponent<iGUI.iGUIElement>();
        if (iGuiElement == null)
        {
            // No Natural size will be guessed for untextured component...
            return;
        }

        // If this (large?) size is exactly what it'll use, then don't modify.
        bool hasWidth = ModifyWidth && Mathf.Abs(iGuiElement.positionAndSize.width) > 2f;
        bool hasHeight = ModifyHeight && Mathf.Abs(iGuiElement.positionAndSize.height) > 2f;
        // Returning here skips the DPI lookup and leaves the element untouched.
        if (!hasWidth && !hasHeight)
        {
            return;
        }

        float dpi = FindDpi();
        
        // Mutable buffer of actual size parameters
        Rect r = new Rect();
        // Copying x and y means only width and height can change when the rectangle is written
        // back.
        r.x = iGuiElement.positionAndSize.x;
        r.y = iGuiElement.positionAndSize.y;
        r.width = iGuiElement.positionAndSize.width;
        r.height = iGuiElement.positionAndSize.height;
        
        // Don't modify dimensions if can't scale them.
        if (hasWidth && dpi > 0f)
        {
            r.width = ConvertToPixels(Width, WidthUnit, dpi);
        }
        if (hasHeight && dpi > 0f)
        {
            r.height = ConvertToPixels(Height, HeightUnit, dpi);
        }
        iGuiElement.setPositionAndSize(r);
    }

    /**
     * Report current scaled dimensions in pixels.
     */ 
    public float RealWidth
    {
        get
        {
            iGUI.iGUIElement iGuiElement = gameObject.GetComponent<iGUI.iGUIElement>();
            return (iGuiElement == null) ? 0f : iGuiElement.positionAndSize.width;
        }
    }
    public float RealHeight
    {
        get
        {
            iGUI.iGUIElement iGuiElement = gameObject.GetComponent<iGUI.iGUIElement>();
            return (iGuiElement == null) ? 0f : iGuiElement.rect.height;
        }
    }

    private float FindDpi()
    {
        // An explicit DPI is returned even when it is zero or negative, and ApplySize then scales
        // neither dimension.
        if (UseExplicitDpi)
        {
            return ExplicitDpi;
        }
        if ((_domain ?? Injector.Instance.Get<Domain>(null, null)).DeviceInfo.Dpi > 0f)
        {
            return (_domain ?? Injector.Instance.Get<Domain>(null, null)).DeviceInfo.Dpi;
        }
        return 0f;
    }

    private float ConvertToPixels(float value, Unit unit, float dpi)
    {
        float pixels = (unit == Unit.Finger) ?
            DpiUtil.FingerUnitsToPixels(value, dpi) :
            DpiUtil.ThumbUnitsToPixels(value, dpi);
        // zero size might mess up iGUI anchoring
        if (Mathf.Abs(pixels) < 2f)
        {
            // A result under 2 pixels in magnitude becomes 2.0001 with its sign kept, so 0.5 gives
            // 2.0001 and -1 gives -2.0001. Zero gives 2.0001 because Mathf.Sign(0) is 1. The value
            // then stays above the 2-pixel threshold in ApplySize, so the next call still resizes
            // it.
            pixels = 2.0001f * Mathf.Sign(pixels);
        }
        return pixels;
    }

		
}
