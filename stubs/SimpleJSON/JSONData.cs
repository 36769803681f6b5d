// Stand-in for the SimpleJSON library: a plain JSON value (string, number, true/false or null).
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>
	/// Keeps the value as text, as JSON writes it; a null string is a JSON null.
	/// </summary>
	public class JSONData : JSONNode
	{
		private enum Kind
		{
			String,
			Number,
			Bool,
			Null
		}

		private readonly string _value;
		private readonly Kind _kind;

		private JSONData(string aValue, Kind aKind)
		{
			_value = aValue;
			_kind = aKind;
		}

		public JSONData(string aData) : this(aData, aData == null ? Kind.Null : Kind.String)
		{
		}

		public JSONData(int aData) : this(aData.ToString(CultureInfo.InvariantCulture), Kind.Number)
		{
		}

		public JSONData(float aData) : this(aData.ToString("R", CultureInfo.InvariantCulture), Kind.Number)
		{
		}

		public JSONData(double aData) : this(aData.ToString("R", CultureInfo.InvariantCulture), Kind.Number)
		{
		}

		public JSONData(bool aData) : this(aData ? "true" : "false", Kind.Bool)
		{
		}

		internal static JSONData FromNumberText(string aText)
		{
			return new JSONData(aText, Kind.Number);
		}

		public override string Value
		{
			get { return _value; }
		}

		internal override void WriteTo(Utf8JsonWriter writer)
		{
			switch (_kind)
			{
			case Kind.String:
				writer.WriteStringValue(_value);
				break;
			case Kind.Number:
				writer.WriteRawValue(_value);
				break;
			case Kind.Bool:
				writer.WriteBooleanValue(_value == "true");
				break;
			default:
				writer.WriteNullValue();
				break;
			}
		}
	}
}
