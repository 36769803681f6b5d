/// <summary>
/// Region codes: UNKNOWN is -1, WILDCARD 0, NA 1, ROW 2.
/// </summary>
public enum Region
{
    UNKNOWN = -1,
    WILDCARD = 00,
    NA = 01,
    ROW = 02,
}
