/// <summary>
/// Ini parsing, bound in SystemModule; nothing in the client asks it for anything.
/// </summary>
public class IniLoader
{
}
