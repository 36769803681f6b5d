/*
 * Draws a background texture, then a needle texture rotated about the element's scaled center by
 * an angle mapped linearly from value. onCreate resets the value and angle ranges to 0–150 and
 * -144 to 125, and outside play mode also loads the default gauge textures.
 */
using UnityEngine;

namespace iGUI
{
/// <summary>
/// iGUI gauge element.
/// </summary>
public class iGUIGauge : iGUIElement
{
    public Texture2D background;
    public Texture2D needle;

    public ScaleMode scaleMode = ScaleMode.ScaleToFit;
    public bool alpha = true;
    public float aspectRatio = 0f; // "auto"

    public float value = 0.0f;

    public float minValue = 0.0f;
    public float maxValue = 100.0f;
    
    public float minAngle = 0.0f;
    public float maxAngle = 240.0f;

    private float drawValue;
    private float angle;

    private float angleValueRatio;

    private Matrix4x4 bgMatrix;

    /// <summary>
    /// Inherited from BitUIElement.
    /// Used for variable definition.
    /// </summary>
    public override void onCreate()
    {
        base.onCreate();

        // Upgrader
        if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
        {
            positionAndSize.width = 1;
            positionAndSize.height = 1;
        }

        if (!Application.isPlaying)
        {
            background = iGUIRoot.getTexturePsd("Gauge/speedometer");
            needle = iGUIRoot.getTexture("Gauge/needle");
        }

        minValue = 0f;
        maxValue = 150f;

        minAngle = -144f;
        maxAngle = 125f;

    }
    internal override void draw()
    {
        beforeDraw();

        // Clamps a copy of value to the range, so the needle stops at the ends of the arc while
        // value itself is left untouched.
        drawValue = value;

        if (value > maxValue)
            drawValue = maxValue;
        if (value < minValue)
            drawValue = minValue;

        // With the onCreate defaults and value 75, the ratio is 269/150 ≈ 1.793 and the angle is
        // 75 × 1.793 − 144 ≈ -9.5 degrees.
        angleValueRatio = (maxAngle - minAngle) / (maxValue - minValue);
        angle = ((drawValue - minValue) * angleValueRatio) + minAngle;

        // RotateAroundPivot changes GUI.matrix, so the matrix is saved here and restored after the
        // needle is drawn; later elements are then not drawn rotated.
        bgMatrix = GUI.matrix;

        // Tints both textures with backgroundColor but keeps the alpha already in GUI.color.
        Color c = backgroundColor;
        c.a = GUI.color.a;
        GUI.color = c;

        if (background != null)
            GUI.DrawTexture(rect, background, scaleMode, alpha, aspectRatio);

        GUIUtility.RotateAroundPivot(angle, scaledCenter);
        if (needle != null)
            GUI.DrawTexture(rect, needle, scaleMode, alpha, aspectRatio);

        GUI.matrix = bgMatrix;
        GUI.color = newColor;

        base.draw();
    }
}

}
