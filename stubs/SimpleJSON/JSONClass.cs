// Stand-in for the SimpleJSON library: a JSON object, its keys kept in the order they were added.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONClass : JSONNode
	{
		private readonly OrderedDictionary<string, JSONNode> _children = new OrderedDictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode child;
				return _children.TryGetValue(aKey, out child) ? child : base[aKey];
			}
		}

		public override int Count
		{
			get { return _children.Count; }
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			// Empty or null keys get no generated key here, unlike SimpleJSON; a null key throws.
			_children[aKey] = aItem;
		}

		public override bool Contains(string aKey)
		{
			return _children.ContainsKey(aKey);
		}

		internal override void WriteTo(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (KeyValuePair<string, JSONNode> child in _children)
			{
				writer.WritePropertyName(child.Key);
				child.Value.WriteTo(writer);
			}
			writer.WriteEndObject();
		}
	}
}
