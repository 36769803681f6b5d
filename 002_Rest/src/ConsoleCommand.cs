using System;
using System.Globalization;
using System.Reflection;

/// <summary>
/// One command of the developer console: the name a tester types, the handler it runs, and the
/// description and argument hint that help shows. The typed arguments are converted to the types
/// of the handler's parameters; an argument left out is passed as null (or the type's default).
/// </summary>
public class ConsoleCommand
{
	private readonly Delegate _handler;
	private readonly ParameterInfo[] _parameters;

	public string Name { get; private set; }
	public string Description { get; private set; }
	public string ArgumentHint { get; private set; }

	private ConsoleCommand(Delegate handler, string name, string description, string argumentHint)
	{
		_handler = handler;
		_parameters = handler.GetType().GetMethod("Invoke").GetParameters();
		Name = name;
		Description = description;
		ArgumentHint = argumentHint;
	}

	public static ConsoleCommand New<TDelegate>(TDelegate handler, string name, string description, string argumentHint) where TDelegate : Delegate
	{
		return new ConsoleCommand(handler, name, description, argumentHint);
	}

	/// <summary>
	/// Runs the handler with the typed arguments; more arguments than the handler takes is an
	/// error, as is an argument that does not convert.
	/// </summary>
	public void Execute(string[] arguments)
	{
		if (arguments.Length > _parameters.Length)
		{
			throw new ArgumentException(Name + " takes " + _parameters.Length + " argument(s)" + (string.IsNullOrEmpty(ArgumentHint) ? string.Empty : ": " + ArgumentHint));
		}
		object[] values = new object[_parameters.Length];
		for (int i = 0; i < _parameters.Length; i++)
		{
			Type type = _parameters[i].ParameterType;
			if (i >= arguments.Length)
			{
				values[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			else if (type.IsEnum)
			{
				values[i] = Enum.Parse(type, arguments[i], true);
			}
			else
			{
				values[i] = Convert.ChangeType(arguments[i], type, CultureInfo.InvariantCulture);
			}
		}
		try
		{
			_handler.DynamicInvoke(values);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}
}
