// Engine stand-in: Unity's GUIContent (the text, image and tooltip a GUI control shows).
namespace UnityEngine
{
	public class GUIContent
	{
		private static readonly GUIContent s_None = new GUIContent(string.Empty);

		public GUIContent() : this(string.Empty) { }
		public GUIContent(string text) : this(text, null, string.Empty) { }
		public GUIContent(Texture image) : this(string.Empty, image, string.Empty) { }
		public GUIContent(string text, Texture image) : this(text, image, string.Empty) { }
		public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }
		public GUIContent(Texture image, string tooltip) : this(string.Empty, image, tooltip) { }
		public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
		public GUIContent(GUIContent src) : this(src.text, src.image, src.tooltip) { }

		public static GUIContent none { get { return s_None; } }

		public string text { get; set; }
		public Texture image { get; set; }
		public string tooltip { get; set; }

		/// <summary>
		/// Temp gives a new GUIContent on each call in this stub, while Unity refills one shared
		/// instance.
		/// </summary>
		internal static GUIContent Temp(string text) { return new GUIContent(text); }
		internal static GUIContent Temp(Texture image) { return new GUIContent(image); }
	}
}
