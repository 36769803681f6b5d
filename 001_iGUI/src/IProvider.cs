/// @file IProvider.cs
/// @ingroup Framework
public interface IProvider<T>
{
	/// @ingroup Framework
	T Get ( string name = null, string objectName = null );
}
