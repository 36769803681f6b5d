// Engine stand-in: the on-screen keyboard of touch devices; this player has none, so it never shows.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		TouchScreenKeyboard(string text) { this.text = text; }

		public static bool visible { get { return false; } }
		public string text { get; set; }
		/// <summary>False: no keyboard is shown on this player.</summary>
		public bool active { get { return false; } set { } }
		public bool done { get { return false; } }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false)
		{
			return new TouchScreenKeyboard(text);
		}
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7
	}
}
