/*
 * Export delegate shapes taking an object and a JsonWriter, one untyped, one generic.
 */
namespace LitJson
{
	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	
	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
