/// <summary>
/// Receives the view that has just gained focus.
/// </summary>
public delegate void UIC_OnNewFocusViewEvent(IView view);

// This delegate definition is used to bring out a model for each callback that needs to be added going forward.
public delegate void UIC_Callback(IView view, bool result);
