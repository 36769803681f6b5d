
/// <summary>
/// Popup state that hosts BuyRevivePopupView, with no behavior of its own.
/// </summary>
public class BuyRevivePopupState : PopupState<BuyRevivePopupView>
{
}
