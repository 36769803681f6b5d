/// @ingroup Framework
/// <summary>
/// Defines an instance scope for models.
/// </summary>
public enum Scope
{
	/// <summary>
	/// if a model is on this scope, it will be instantiated only once. In all future calls
	/// that same instance will be returned.
	/// </summary>
	SINGLETON,

	/// <summary>
	/// if a model is on this scope, it will be instantiated each time, returning a new instance
	/// of said model.
	/// </summary>
	PROTOTYPE,

	/// <summary>
	/// if a model is on this scope, it will be instantiated each time, returning a new instance
	/// of said model. *And* the `Awake()` method will be called each time a different instance
	/// the same is created
	/// </summary>
	EAGER_SINGLETON
}
