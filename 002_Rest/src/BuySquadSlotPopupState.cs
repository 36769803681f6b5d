/// <summary>
/// Popup state for BuySquadSlotPopupView that reports itself as pre-login.
/// </summary>
public class BuySquadSlotPopupState : PopupState<BuySquadSlotPopupView>
{
	public override bool IsPreLogin()
	{
		return true;
	}
}
