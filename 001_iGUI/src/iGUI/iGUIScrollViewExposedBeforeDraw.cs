namespace iGUI
{
	/// <summary>
	/// The scroll view type the game's prefabs name for their scroll areas.
	/// </summary>
	public class iGUIScrollViewExposedBeforeDraw : iGUIScrollView
	{
	}
}
