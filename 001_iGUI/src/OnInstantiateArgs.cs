using System;

/// @file OnInstantiateArgs.cs
/// @ingroup Framework
/// <summary>
/// Tells the subscribers of an IInstantiator of an object it made.
/// </summary>
public class OnInstantiateArgs : EventArgs
{
	public OnInstantiateArgs(object instance)
	{
		Instance = instance;
	}

	/// <summary>
	/// The object made, already injected.
	/// </summary>
	public object Instance { get; private set; }
}
