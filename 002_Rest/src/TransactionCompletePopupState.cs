/// <summary>
/// Popup state bound to TransactionCompletePopupView, adding nothing of its own.
/// </summary>
public class TransactionCompletePopupState : PopupState<TransactionCompletePopupView>
{
}
