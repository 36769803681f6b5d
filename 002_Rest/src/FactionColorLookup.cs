/*
 * Maps unit factions to fixed display colors, filled once by the static constructor for four
 * factions.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionColorLookup
{
    private static readonly Color noFactionColor = Color.magenta;
    private static Dictionary<UnitFaction, Color> _FactionColorLookup = new Dictionary<UnitFaction, Color>();

    static FactionColorLookup()
    {
        FactionColorLookup._FactionColorLookup.Add(UnitFaction.BLACK, new Color(0.23529412f, 0.23529412f, 0.23529412f));
        FactionColorLookup._FactionColorLookup.Add(UnitFaction.BLUE, new Color(0.0f, 0.49411765f, 1f));
        FactionColorLookup._FactionColorLookup.Add(UnitFaction.RED, new Color(0.7529412f, 0.007843138f, 0.003921569f));
        FactionColorLookup._FactionColorLookup.Add(UnitFaction.WHITE, new Color(1f, 1f, 1f));
    }

    public static Color For(UnitFaction unitFaction)
    {
        Color color;
        if (FactionColorLookup._FactionColorLookup.TryGetValue(unitFaction, out color))
            return color;
        // A faction with no registered color logs a warning and falls back to magenta rather than
        // failing.
        Log.Warning("No color registered for faction " + unitFaction.ToString(), null);
        return FactionColorLookup.noFactionColor;
    }

    public static Color For(UnitFactionDO unitFactionDO)
    {
        // Only the first faction in the list picks the color, so a two-faction value shows its
        // first faction's color.
        return FactionColorLookup.For(unitFactionDO.AsList()[0]);
    }
}
