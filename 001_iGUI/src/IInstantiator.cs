using System;

/// @file IInstantiator.cs
/// @ingroup Framework
public interface IInstantiator
{
	/// @ingroup Framework
	T New <T>(string objectName = null) where T : new ();
	/// @ingroup Framework
	object New (Type type, string objectName = null);
	/// @ingroup Framework
	void Subscribe (EventHandler<OnInstantiateArgs> handler);
	/// @ingroup Framework
	void Unsubscribe (EventHandler<OnInstantiateArgs> handler);

	/// <summary>
	/// AssertConcrete&lt;T&gt; has no new() constraint, unlike New&lt;T&gt;, so any type can be
	/// passed to it.
	/// </summary>
	void AssertConcrete <T>(bool invert = false);
	void AssertConcrete (Type type, bool invert = false);

	void SetResetInProgress (bool value);
}
