// Stand-in for the JsonFx library's JsonReader: reads JSON into plain objects (public fields and
// properties, as JsonFx does), handing the parsing to System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		/// <summary>
		/// Throws System.Text.Json.JsonException on text that is no JSON of type T.
		/// </summary>
		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, JsonWriter.Options);
		}
	}
}
