/// <summary>
/// Steps through factions in the fixed cycle BLACK, BLUE, RED, WHITE, NONE, MULTI, wrapping at both
/// ends.
/// </summary>
public static class FactionUtils
{
    public static UnitFaction Next(UnitFaction faction)
    {
        switch (faction)
        {
            case UnitFaction.BLACK:
                return UnitFaction.BLUE;
            case UnitFaction.BLUE:
                return UnitFaction.RED;
            case UnitFaction.RED:
                return UnitFaction.WHITE;
            case UnitFaction.WHITE:
                return UnitFaction.NONE;
            case UnitFaction.NONE:
                return UnitFaction.MULTI;
            // MULTI and any value not listed above wrap forward to BLACK.
            default:
                return UnitFaction.BLACK;
        }
    }

    public static UnitFaction Previous(UnitFaction faction)
    {
        switch (faction)
        {
            case UnitFaction.BLACK:
                return UnitFaction.MULTI;
            case UnitFaction.BLUE:
                return UnitFaction.BLACK;
            case UnitFaction.RED:
                return UnitFaction.BLUE;
            case UnitFaction.WHITE:
                return UnitFaction.RED;
            case UnitFaction.NONE:
                return UnitFaction.WHITE;
            // MULTI and any value not listed above step back to NONE, so MULTI's predecessor stays
            // inside the cycle.
            default:
                return UnitFaction.NONE;
        }
    }
}
