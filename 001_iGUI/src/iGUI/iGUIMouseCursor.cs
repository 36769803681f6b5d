namespace iGUI
{
	/// <summary>
	/// The cursor element that the editor's SetCursor delegate is given; it draws as an element.
	/// </summary>
	public class iGUIMouseCursor : iGUIElement
	{
	}
}
