/// @file IScopedBindingBuilder.cs
/// @ingroup Framework
public interface IScopedBindingBuilder
{
	/// @ingroup Framework
	IScopedBindingBuilder In ( Scope scope );

	/// @ingroup Framework
	IScopedBindingBuilder Rank ( int rank );

	/// @ingroup Framework
	IScopedBindingBuilder ObjectName ( string objectName );
}
