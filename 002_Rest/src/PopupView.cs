/// <summary>
/// Base of the popups: stacked over the screen, newest on top, with the scrim behind the top one.
/// </summary>
public class PopupView : IGUIView
{
	public override ViewType ViewType
	{
		get { return ViewType.Popup; }
	}

	public override int InitialDepth
	{
		get { return (int)DepthEnum.Popup; }
	}

	public override bool UseScrim
	{
		get { return true; }
	}

	/// <summary>
	/// A back press closes the popup.
	/// </summary>
	public override bool OnBackPressed()
	{
		Destroy();
		return true;
	}
}
