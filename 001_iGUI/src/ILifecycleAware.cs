/// @file ILifecycleAware.cs
/// @ingroup EP

public interface ILifecycleAware
{
	/// <summary>
	/// Takes no arguments, so implementers receive no context about the reset.
	/// </summary>
	void Reset();
}
