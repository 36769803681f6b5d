/// <summary>
/// A state that is shown by its view: entering it shows a TView through the UI controller with the
/// state's transition info and busy overlay, leaving it destroys the view, and the state ends when
/// its view is destroyed.
/// </summary>
/// <typeparam name="TView">The state's view</typeparam>
public class ViewState<TView> : State where TView : IView, new()
{
	protected TView _view;

	public override bool IsActive
	{
		get { return _view != null && UIC.Views(ViewType.Any).Contains(_view); }
	}

	public override bool SC_Enter(SC_Callback onCompleteCallback = null)
	{
		_view = UIC.ShowView<TView>(TransitionInfo, true, (view, result) =>
		{
			if (onCompleteCallback != null)
			{
				onCompleteCallback(this);
			}
		}, _busyOverlayMode, _busyOverlayDelay, _busyOverlayMessage);
		return true;
	}

	public override void SC_Exit()
	{
		UIC.DestroyView(_view);
	}
}
