/*
 * Converts touch sizes to pixels: a finger unit is 16 mm and a thumb unit 25 mm, times DPI over
 * 25.4, so one finger unit at 160 DPI is about 100.8 px.
 */
using UnityEngine;

public class DpiUtil
{
    private const float MinimumFingerUnitInMillimeters = 16f;
    private const float MinimumThumbUnitInMillimeters = 25f;
    private const float DpiToDpmm = 0.03937008f;

    public static float FingerUnitsToPixels(float fingerUnits, float dpi)
    {
        return fingerUnits * MinimumFingerUnitInMillimeters * dpi * DpiToDpmm;
    }

    public static float ThumbUnitsToPixels(float thumbUnits, float dpi)
    {
        return thumbUnits * MinimumThumbUnitInMillimeters * dpi * DpiToDpmm;
    }
}
