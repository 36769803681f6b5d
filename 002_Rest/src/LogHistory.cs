using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The latest log lines, oldest first, up to a maximum count: the console's history, which can be
/// sent to the server (LogHistoryHelper).
/// </summary>
public class LogHistory
{
	public class LogElement
	{
		public LogType logLevel;
		public string message;
		public string stackTrace;
	}

	private readonly int _maxElements;
	private readonly LinkedList<LogElement> _elements = new LinkedList<LogElement>();

	public LogHistory(int maxElements)
	{
		_maxElements = maxElements;
	}

	public LinkedList<LogElement> Elements
	{
		get { return _elements; }
	}

	/// <summary>
	/// Adds a line; past the maximum the oldest goes.
	/// </summary>
	public void Add(string message, string stackTrace, LogType logLevel)
	{
		_elements.AddLast(new LogElement { logLevel = logLevel, message = message, stackTrace = stackTrace });
		while (_elements.Count > _maxElements)
		{
			_elements.RemoveFirst();
		}
	}
}
