/// <summary>
/// Size and mood options for hosts, each with explicit integer values starting at 0.
/// </summary>
public enum HostSizes
{
    Small = 0,
    Medium = 1,
    Large = 2
}

public enum HostTypes
{
    Default = 0,
    Contemplative = 1,
    Satisfied = 2,
    Happy = 3
}
