// Engine stand-in: a text resource (a .txt, .json, .xml or .bytes file under the resources folder).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] data) { this.data = data; }
		public TextAsset() : this(new byte[0]) { }

		/// <summary>The bytes as UTF-8, without a byte order mark.</summary>
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
	}
}
