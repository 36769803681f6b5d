/// <summary>
/// Steps of a mock pack opening, from startIdle at 0 to complete at 4.
/// </summary>
public enum MockPackOpenState
{
    startIdle = 0,
    closing = 1,
    landing = 2,
    endIdle = 3,
    complete = 4
}
