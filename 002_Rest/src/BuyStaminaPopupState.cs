
/// <summary>
/// Popup state for BuyStaminaPopupView that reports itself as pre-login.
/// </summary>
public class BuyStaminaPopupState : PopupState<BuyStaminaPopupView>
{
	public override bool IsPreLogin()
	{
		return true;
	}
}
