using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Developer console holding a shared pool of commands that modules register into.
/// </summary>
public interface IConsole : IInitializable
{
    /// <summary>
    /// Registers a module with the console.  All modules claim the same global namespace
    /// of command names.
    /// </summary>
    /// <param name="module">Module.</param>
    void RegisterModule(IConsoleModule module);

    /// <summary>
    /// Installs the modules.
    /// </summary>
    /// <param name="modules">Console modules.</param>
    void InstallModules(IEnumerable<IConsoleModule> modules);

    /// <summary>
    /// Installs the module.
    /// </summary>
    /// <param name="module">Module.</param>
    void InstallModule(IConsoleModule module);

    /// <summary>
    /// Registers the command.
    /// </summary>
    /// <param name="command">Command.</param>
    void RegisterCommand(ConsoleCommand command);

    /// <summary>
    /// Executes the command.
    /// </summary>
    /// <param name="commandName">Command name.</param>
    /// <param name="arguments">Arguments.</param>
    void ExecuteCommand(string commandName, string[] arguments);

    /// <summary>
    /// Executes the command.
    /// </summary>
    /// <param name="rawCommand">Raw command.</param>
    void ExecuteCommand(string rawCommand);

    /// <summary>
    /// Append an informational message to the output buffer.
    /// </summary>
    /// <param name="commandName">Command name.</param>
    void Help(string commandName = null);

    /// <summary>
    /// Log the specified message.
    /// </summary>
    /// <param name="line">Line.</param>
    void Append(string line, string stackTrace = null, LogType logType = LogType.Log);

    /// <summary>
    /// Clears the output buffer.
    /// </summary>
    void Clear();

    /// <summary>
    /// Show the console.
    /// </summary>
    void Show();

    /// <summary>
    /// Hide the console.
    /// </summary>
    void Hide();

    /// <summary>
    /// Enable the console.
    /// </summary>
    void Enable();

    /// <summary>
    /// Disable the console.
    /// </summary>
    void Disable();

    /// <summary>
    /// Determines whether this instance is enabled.
    /// </summary>
    /// <returns><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</returns>
    bool IsEnabled();

    /// <summary>
    /// Gets the log history.
    /// </summary>
    LinkedList<LogHistory.LogElement> GetLogHistory();

}
