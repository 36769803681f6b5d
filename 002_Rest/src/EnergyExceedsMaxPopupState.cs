/// <summary>
/// Popup state that shows EnergyExceedsMaxPopupView.
/// </summary>
public class EnergyExceedsMaxPopupState : PopupState<EnergyExceedsMaxPopupView> {

	
}
