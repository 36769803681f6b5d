/// <summary>
/// Popup states are used to show popups within Glory Wars.
/// They do not affect what's loaded into the scene, though some content loaded may piggyback off other data already loaded to prep for "seamless" scenes
/// Popups should yield to or extend screen states as needed to ensure "seamless" presentation.
/// Example: A newly acquired unit would yield to the VictoryScreenState, however a collection pop up would extend the CollectionScreenState, which shares
/// its resource allocation.
/// </summary>
/// <typeparam name="TView">Popup View</typeparam>
public class PopupState<TView> : ViewState<TView> where TView : IView, new()
{
}
