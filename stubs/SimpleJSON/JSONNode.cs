// Stand-in for the SimpleJSON library: the base of its JSON node tree. Parsing is handed to
// System.Text.Json (JsonDocument); each node writes itself back as JSON.
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>
	/// A JSON value: an object (JSONClass), an array (JSONArray) or a plain value (JSONData).
	/// A key or index that is not there reads as a JSON null, whose Value is null.
	/// </summary>
	public abstract class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return new JSONData(null); }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONData(null); }
		}

		/// <summary>
		/// The text of a plain value; null for a JSON null, an object or an array.
		/// </summary>
		public virtual string Value
		{
			get { return null; }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		/// <summary>
		/// 0 when the value is no integer.
		/// </summary>
		public int AsInt
		{
			get
			{
				int result;
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
			}
		}

		/// <summary>
		/// null when the node is no array.
		/// </summary>
		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		/// <summary>
		/// Adds a child: under aKey in an object (replacing one of that key), at the end of an array
		/// (the key is not used there).
		/// </summary>
		public virtual void Add(string aKey, JSONNode aItem)
		{
			throw new System.InvalidOperationException("A plain JSON value holds no children.");
		}

		public virtual bool Contains(string aKey)
		{
			return false;
		}

		/// <summary>
		/// Throws System.Text.Json.JsonException on text that is no JSON.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument document = JsonDocument.Parse(aJSON))
			{
				return FromElement(document.RootElement);
			}
		}

		private static JSONNode FromElement(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				JSONClass obj = new JSONClass();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					obj.Add(property.Name, FromElement(property.Value));
				}
				return obj;
			case JsonValueKind.Array:
				JSONArray array = new JSONArray();
				foreach (JsonElement item in element.EnumerateArray())
				{
					array.Add(null, FromElement(item));
				}
				return array;
			case JsonValueKind.String:
				return new JSONData(element.GetString());
			case JsonValueKind.Number:
				return JSONData.FromNumberText(element.GetRawText());
			case JsonValueKind.True:
				return new JSONData(true);
			case JsonValueKind.False:
				return new JSONData(false);
			default:
				return new JSONData(null);
			}
		}

		/// <summary>
		/// The node as JSON text.
		/// </summary>
		public override string ToString()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
				{
					WriteTo(writer);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		internal abstract void WriteTo(Utf8JsonWriter writer);
	}
}
