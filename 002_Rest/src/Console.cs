using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The developer console: the commands its modules register, the log history it keeps (the
/// engine's log comes in through Logger), and the view that shows that history and takes a typed
/// line. Initialize installs the module bound to IConsoleModule.
/// </summary>
public class Console : IConsole
{
	private const int MAX_LOG_HISTORY = 500;
	private static readonly char[] ARGUMENT_SEPARATORS = new char[] { ' ', '\t' };

	private readonly Dictionary<string, ConsoleCommand> _commands = new Dictionary<string, ConsoleCommand>(StringComparer.OrdinalIgnoreCase);
	private readonly List<IConsoleModule> _modules = new List<IConsoleModule>();
	private readonly LogHistory _logHistory = new LogHistory(MAX_LOG_HISTORY);
	private bool _enabled = true;
	private bool _initialized;
	private ConsoleView _view;

	public void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		if (!_initialized)
		{
			_modules.Add(Injector.Instance.Get<IConsoleModule>());
			InstallModules(_modules);
			_initialized = true;
		}
		if (initializedCallback != null)
		{
			initializedCallback(this);
		}
	}

	/// <summary>
	/// A module registered after Initialize is installed at once.
	/// </summary>
	public void RegisterModule(IConsoleModule module)
	{
		_modules.Add(module);
		if (_initialized)
		{
			InstallModule(module);
		}
	}

	public void InstallModules(IEnumerable<IConsoleModule> modules)
	{
		foreach (IConsoleModule module in modules)
		{
			InstallModule(module);
		}
	}

	public void InstallModule(IConsoleModule module)
	{
		module.Configure(this);
	}

	/// <summary>
	/// A later command of the same name replaces the earlier one.
	/// </summary>
	public void RegisterCommand(ConsoleCommand command)
	{
		_commands[command.Name] = command;
	}

	/// <summary>
	/// An unknown command answers with the help output; a command that fails logs why.
	/// </summary>
	public void ExecuteCommand(string commandName, string[] arguments)
	{
		ConsoleCommand command;
		if (!_commands.TryGetValue(commandName, out command))
		{
			Append("Unknown command: " + commandName, null, LogType.Warning);
			Help();
			return;
		}
		try
		{
			command.Execute(arguments);
		}
		catch (Exception e)
		{
			Append(commandName + " failed: " + e.Message, e.StackTrace, LogType.Error);
		}
	}

	/// <summary>
	/// The first word of the line names the command, the others are its arguments.
	/// </summary>
	public void ExecuteCommand(string rawCommand)
	{
		string[] words = (rawCommand ?? string.Empty).Split(ARGUMENT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		Append("> " + rawCommand.Trim());
		string[] arguments = new string[words.Length - 1];
		Array.Copy(words, 1, arguments, 0, arguments.Length);
		ExecuteCommand(words[0], arguments);
	}

	/// <summary>
	/// Lists every command with its argument hint and description, or only the one named.
	/// </summary>
	public void Help(string commandName = null)
	{
		StringBuilder help = new StringBuilder();
		foreach (ConsoleCommand command in _commands.Values)
		{
			if (string.IsNullOrEmpty(commandName) || string.Equals(command.Name, commandName, StringComparison.OrdinalIgnoreCase))
			{
				help.Append(command.Name);
				if (!string.IsNullOrEmpty(command.ArgumentHint))
				{
					help.Append(' ').Append(command.ArgumentHint);
				}
				if (!string.IsNullOrEmpty(command.Description))
				{
					help.Append(" - ").Append(command.Description);
				}
				help.Append('\n');
			}
		}
		Append(help.Length > 0 ? help.ToString().TrimEnd('\n') : "No command " + commandName);
	}

	/// <summary>
	/// While the console is disabled nothing is added to its history.
	/// </summary>
	public void Append(string line, string stackTrace = null, LogType logType = LogType.Log)
	{
		if (!_enabled)
		{
			return;
		}
		_logHistory.Add(line, stackTrace, logType);
		if (_view != null)
		{
			_view.Refresh();
		}
	}

	public void Clear()
	{
		_logHistory.Elements.Clear();
		if (_view != null)
		{
			_view.Refresh();
		}
	}

	/// <summary>
	/// Shows the console's view unless it is already up (a reset may have taken it away).
	/// </summary>
	public void Show()
	{
		if (_view == null || UIC.GetView<ConsoleView>() != _view)
		{
			_view = UIC.ShowView<ConsoleView>();
		}
	}

	public void Hide()
	{
		if (_view != null)
		{
			ConsoleView view = _view;
			_view = null;
			view.Destroy();
		}
	}

	public void Enable()
	{
		_enabled = true;
	}

	public void Disable()
	{
		_enabled = false;
	}

	public bool IsEnabled()
	{
		return _enabled;
	}

	public LinkedList<LogHistory.LogElement> GetLogHistory()
	{
		return _logHistory.Elements;
	}
}
