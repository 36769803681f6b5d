namespace JsonFx.Json
{
	/// <summary>
	/// Interface for creating a strongly typed JSON object model.
	/// </summary>
	public interface IJsonSerializable
	{
		/// <summary>
		/// Set properties based on the JSON decoding.
		/// </summary>
		void ReadJson(JsonReader reader);

		/// <summary>
		/// Write object's properties or conversion string to JSON encoding.
		/// </summary>
		void WriteJson(JsonWriter writer);
	}
}
