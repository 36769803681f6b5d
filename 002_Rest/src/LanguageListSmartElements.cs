/// <summary>
/// Holds the select button and text label of one language list entry.
/// </summary>
public class LanguageListSmartElements : Elements
{
	public iGUI.iGUIButton SelectButton;

	public iGUI.iGUILabel ItemLabel;
}
