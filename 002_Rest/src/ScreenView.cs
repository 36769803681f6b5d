/// <summary>
/// Base of the full screens: one screen state's view at a time, drawn below every popup.
/// </summary>
public class ScreenView : IGUIView
{
	public override ViewType ViewType
	{
		get { return ViewType.Screen; }
	}

	public override int InitialDepth
	{
		get { return (int)DepthEnum.Screen; }
	}
}
