using iGUI;

/// <summary>
/// One point burst over a unit: its container, the label for numbers and words, and the status
/// icons of the SmartUnitPointBurst prefab, of which a burst turns one on.
/// </summary>
public class PointBurstSmartElements : Elements
{
	public iGUIContainer pointBurstContainer;
	public iGUILabel pointBurstLabel;
	public iGUIImage OtherIcon;
	public iGUIImage buffInit;
	public iGUIImage debuffInit;
	public iGUIImage buffStr;
	public iGUIImage debuffStr;
	public iGUIImage debuffStun;
}
