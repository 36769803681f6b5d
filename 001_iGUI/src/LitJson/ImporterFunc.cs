/*
 * Import delegate shapes mapping an input to a value, one untyped, one generic.
 */
namespace LitJson
{
	internal delegate object ImporterFunc (object input);
	
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
