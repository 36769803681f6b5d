/// <summary>
/// Where the FTUE text sits relative to its target.
/// </summary>
public enum FtueTextBarLocation
{
    Top,        // fit above target
    Bottom,     // fit below target
    Right,      // fit right of target
    Left        // fit left of target
}
