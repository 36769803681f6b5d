/// <summary>
/// Panning direction with NONE at 0; INodeInputHelperContext takes it when maps change.
/// </summary>
public enum PanningDirection
{
    NONE = 0,
    LEFT = 1,
    RIGHT = 2
}
