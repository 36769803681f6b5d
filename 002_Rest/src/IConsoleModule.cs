/// <summary>
/// Plug-in unit that adds its commands when given a console.
/// </summary>
public interface IConsoleModule
{
    /// <summary>
    /// Configure the specified console
    /// </summary>
    /// <param name="console">Console.</param>
    void Configure(IConsole console);
}
