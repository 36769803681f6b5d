// Stand-in for the JsonFx library's JsonWriter: writes plain objects (public fields and
// properties, as JsonFx does) as JSON, through System.Text.Json.
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Writes the value by its own runtime type, so the members of a derived class are written too.
		/// </summary>
		public static string Serialize(object data)
		{
			return JsonSerializer.Serialize(data, data == null ? typeof(object) : data.GetType(), Options);
		}
	}
}
