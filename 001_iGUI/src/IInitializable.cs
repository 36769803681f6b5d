/// @file IInitializable.cs
/// @ingroup Framework
public delegate void InstanceInitializedCallback ( IInitializable instance );

public interface IInitializable
{
	/// <summary>
	/// The optional callback receives an IInitializable as its only argument.
	/// </summary>
	void Initialize ( InstanceInitializedCallback initializedCallback = null );
}
