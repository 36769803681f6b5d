namespace iGUI
{
	/// <summary>
	/// The list box type the game's prefabs name for their scrolling lists.
	/// </summary>
	public class iGUIListBoxExposedBeforeDraw : iGUIListBox
	{
	}
}
