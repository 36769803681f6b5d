/// @file IInjector.cs
/// @ingroup Framework
/// <summary>
/// What the program asks of the injector: bound objects, and the filling of objects it did not make.
/// </summary>
public interface IInjector
{
	/// <summary>
	/// The object bound to T under the binding name (null for the unnamed binding); objectName names
	/// the scene object that holds a component, in place of the binding's ObjectName.
	/// </summary>
	T Get<T>(string name = null, string objectName = null);

	/// <summary>
	/// Fills the [Inject] fields of target and its base classes, then runs its [PostConstruct] methods.
	/// </summary>
	void Inject(object target);
}
