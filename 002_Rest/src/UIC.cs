/*
 * Forwards every call unchanged to UIController.Instance, which the Injector supplies on first use
 * and caches, and returns its result, so code outside views reaches the view stack without holding
 * the controller.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The UI controller for code that is not a view (views reach it through their UIC member).
/// </summary>
public static class UIC
{
	/// <summary>
	/// Returns the view at once, before it has loaded; callback hears when it is shown or ready.
	/// </summary>
	public static T ShowView<T>(Hashtable transitionInfo = null, bool showWhenReady = true, UIC_Callback callback = null,
		BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null,
		bool shouldQueue = false) where T : IView, new()
	{
		return UIController.Instance.ShowView<T>(transitionInfo, showWhenReady, callback, mode, delay, message, shouldQueue);
	}

	/// <summary>
	/// With includeOccluded false, only hidden views are skipped, not ones under a popup.
	/// </summary>
	public static T GetView<T>(bool includeOccluded = true, bool includeDismissing = true) where T : class, IView
	{
		return UIController.Instance.GetView<T>(includeOccluded, includeDismissing);
	}

	public static bool IsVisible<T>() where T : class, IView
	{
		return UIController.Instance.IsVisible<T>();
	}

	public static void DestroyView(IView view)
	{
		UIController.Instance.DestroyView(view);
	}

	public static void DestroyView<T>() where T : IView
	{
		UIController.Instance.DestroyView<T>();
	}

	public static int GetViewCount(ViewType type)
	{
		return UIController.Instance.GetViewCount(type);
	}

	public static List<IView> Views(ViewType type)
	{
		return UIController.Instance.Views(type);
	}

	/// <summary>
	/// Types match bitwise, so PopupMsgOrScreen matches any of its kinds.
	/// </summary>
	public static IView TopMostView(ViewType type = ViewType.Any, bool onlyFullyVisible = false, bool onlyIfInteractable = false, bool checkCustomContainers = false)
	{
		return UIController.Instance.TopMostView(type, onlyFullyVisible, onlyIfInteractable, checkCustomContainers);
	}
}
