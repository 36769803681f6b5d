/*
 * Shows the energy-exceeds-max popup from its prefab, and sends the elements' close action, scrim
 * clicks and the back button through one handler that plays the close sound and destroys the view.
 */
using iGUI;

public class EnergyExceedsMaxPopupView : PopupView
{
	public EnergyExceedsMaxPopupView()
	{

	}

	private EnergyExceedsMaxPopupElements Elements
	{
		get { return _elements as EnergyExceedsMaxPopupElements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("EnergyExceedsMaxPopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		this.Elements.Setup(OnClose);

		base.UIC_OnReadyToShow();
	}

	/// <summary>
	/// The optional parameter lets this method serve both as an element callback and as a plain
	/// call from the scrim and back handlers.
	/// </summary>
	private void OnClose(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose();
	}

	public override bool OnBackPressed()
	{
		OnClose();
		return true;
	}
}
