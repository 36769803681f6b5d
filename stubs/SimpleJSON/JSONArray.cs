// Stand-in for the SimpleJSON library: a JSON array.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		private readonly List<JSONNode> _items = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < _items.Count ? _items[aIndex] : base[aIndex]; }
		}

		public override int Count
		{
			get { return _items.Count; }
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			_items.Add(aItem);
		}

		public List<JSONNode>.Enumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		internal override void WriteTo(Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (JSONNode item in _items)
			{
				item.WriteTo(writer);
			}
			writer.WriteEndArray();
		}
	}
}
