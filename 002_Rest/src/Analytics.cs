/// <summary>
/// Analytics, bound in SystemModule; nothing in the client asks anything of it.
/// </summary>
public class Analytics
{
}
