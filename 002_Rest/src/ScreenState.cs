/// <summary>
/// Screens states can only be one open at a time.  Opening a new one closes all other screens states (not popups).
/// Screens themselves aren't run as independent scenes, but replace the loaded data.
/// This prevents even shared global portions such as chat from causing excessive loads or reallocations & avoids duplication of loaded assets.
/// This comes with a necessary tradeoff that to show the battle screen, ALL battle assets are used, including units on other nodes.  Since only a single route is available on the demo, it's not an issue.  In full games, it would need some redundancy or caching.
/// </summary>
/// <typeparam name="TView">Screen View</typeparam>
public class ScreenState<TView> : ViewState<TView> where TView : IView, new()
{
}
