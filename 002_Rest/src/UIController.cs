using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows, stacks, hides and destroys the views. Views are kept in a stack, newest on top: a view
/// shown or brought to the foreground goes to the top. Each kind draws at its DepthEnum depth, the
/// later ones of a kind a little above the earlier (lower depth draws on top); the scrim sits just
/// behind the topmost visible view that uses it. The topmost popup, message or screen has the
/// focus: the one it replaces is told it is occluded, and is told it is revealed when it has the
/// focus again. While a modal view is up every other view is passive.
/// </summary>
public class UIController : MonoBehaviour, ILoggable, ILifecycleAware
{
	/// <summary>
	/// Depth between two views of a kind; the scrim goes halfway between.
	/// </summary>
	private const int DEPTH_STEP = 4;

	private static UIController _instance;

	[Inject]
	private InputController _inputController;

	private readonly List<IGUIView> _views = new List<IGUIView>();
	private readonly List<IGUIView> _dismissing = new List<IGUIView>();
	private readonly List<IGUIView> _occluded = new List<IGUIView>();
	private readonly List<IGUIView> _hidden = new List<IGUIView>();
	private readonly List<QueuedView> _queue = new List<QueuedView>();
	private ScrimView _scrim;
	private IGUIView _scrimTarget;
	private IView _focusView;
	private bool _modalUp;
	private int _screenWidth;
	private int _screenHeight;

	private class QueuedView
	{
		public IGUIView View;
		public BusyOverlay.BusyOverlayMode Mode;
		public float Delay;
		public string Message;
	}

	/// <summary>
	/// Told of each new focus view.
	/// </summary>
	public event UIC_OnNewFocusViewEvent OnNewFocusViewEvent;

	public static UIController Instance
	{
		get { return _instance != null ? _instance : (_instance = Injector.Instance.Get<UIController>()); }
	}

	/// <summary>
	/// Makes a view of type T, injects it and loads it with transitionInfo, under a busy overlay of
	/// mode shown after delay with message. With showWhenReady it is shown once loaded and callback
	/// is told when it is shown; without, callback is told when it is ready and Show shows it. With
	/// shouldQueue it waits until no popup is up or loading.
	/// </summary>
	public T ShowView<T>(Hashtable transitionInfo = null, bool showWhenReady = true, UIC_Callback callback = null,
		BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null,
		bool shouldQueue = false) where T : IView, new()
	{
		T view = MakeView<T>(transitionInfo, showWhenReady, callback);
		QueuedView load = new QueuedView { View = (IGUIView)(object)view, Mode = mode, Delay = delay, Message = message };
		if (shouldQueue && (_queue.Count > 0 || ArePopupsBusy()))
		{
			_queue.Add(load);
		}
		else
		{
			Load(load);
		}
		return view;
	}

	private static T MakeView<T>(Hashtable transitionInfo, bool showWhenReady, UIC_Callback callback) where T : IView, new()
	{
		T view = new T();
		Injector.Instance.Inject(view);
		IGUIView guiView = (IGUIView)(object)view;
		guiView.SetTransitionInfo(transitionInfo);
		guiView.UIC_SetShowWhenReady(showWhenReady);
		guiView.UIC_SetOnShownOrReadyToShowCallback(callback);
		guiView.UIC_TransitionBO = new BusyOverlay();
		return view;
	}

	private void Load(QueuedView load)
	{
		IGUIView view = load.View;
		_views.Add(view);
		AssignDepths();
		view.UIC_TransitionBO.Show(load.Mode, load.Delay, load.Message);
		RunStep(view, view.UIC_Initialize, () =>
			RunStep(view, view.UIC_LoadState, () =>
				RunStep(view, view.UIC_LoadMainPrefab, () =>
					RunStep(view, view.UIC_LoadUIResources, () => OnLoaded(view)))));
	}

	/// <summary>
	/// Runs one step of the loading and goes on when it calls back with true; a step that calls
	/// back with false or returns false destroys the view and tells its callback.
	/// </summary>
	private void RunStep(IGUIView view, System.Func<UIC_Callback, bool> step, System.Action next)
	{
		bool calledBack = false;
		bool started = step((v, result) =>
		{
			if (calledBack)
			{
				return;
			}
			calledBack = true;
			if (!result)
			{
				FailLoading(view);
			}
			else if (_views.Contains(view))
			{
				next();
			}
		});
		if (!started && !calledBack)
		{
			calledBack = true;
			FailLoading(view);
		}
	}

	private void FailLoading(IGUIView view)
	{
		this.LogError("Could not load " + view.Name);
		UIC_Callback callback = view.UIC_OnShownOrReadyToShowCallback();
		view.UIC_SetOnShownOrReadyToShowCallback(null);
		DestroyView(view);
		if (callback != null)
		{
			callback(view, false);
		}
	}

	private void OnLoaded(IGUIView view)
	{
		view.UIC_SetReadyToShow();
		view.UIC_OnReadyToShow();
		view.UIC_TransitionBO.Hide();
		if (view.UIC_ShowWhenReady())
		{
			Show(view, null);
		}
		else
		{
			TellShownOrReady(view);
		}
	}

	private static void TellShownOrReady(IGUIView view)
	{
		UIC_Callback callback = view.UIC_OnShownOrReadyToShowCallback();
		view.UIC_SetOnShownOrReadyToShowCallback(null);
		if (callback != null)
		{
			callback(view, true);
		}
	}

	/// <summary>
	/// Shows a loaded view on top and fades it in; a view still loading is shown once loaded.
	/// </summary>
	public void Show(IView view, UIC_Callback callback = null)
	{
		IGUIView guiView = view as IGUIView;
		if (guiView == null || !_views.Contains(guiView))
		{
			return;
		}
		if (callback != null)
		{
			guiView.UIC_SetOnShownOrReadyToShowCallback(callback);
		}
		if (!guiView.ReadyToShow)
		{
			guiView.UIC_SetShowWhenReady(true);
			return;
		}
		if (guiView.Visible)
		{
			TellShownOrReady(guiView);
			return;
		}
		guiView.FinishPendingFade();
		if (guiView != _scrim)
		{
			_views.Remove(guiView);
			_views.Add(guiView);
		}
		_hidden.Remove(guiView);
		guiView.UIC_SetVisible(true);
		Refresh();
		guiView.UIC_SetActive(true);
		guiView.UIC_Show((v, result) => TellShownOrReady(guiView));
		guiView.FadeIn(v => guiView.UIC_OnFadeInComplete());
	}

	/// <summary>
	/// Fades a view out and deactivates it; it stays loaded and can be shown again.
	/// </summary>
	public void Hide(IView view)
	{
		IGUIView guiView = view as IGUIView;
		if (guiView == null || !guiView.Visible)
		{
			return;
		}
		_hidden.Add(guiView);
		guiView.UIC_SetVisible(false);
		Refresh();
		guiView.UIC_Hide(null);
		ShowQueued();
	}

	public void DestroyView(IView view)
	{
		IGUIView guiView = view as IGUIView;
		if (guiView == null || !_views.Remove(guiView))
		{
			return;
		}
		_occluded.Remove(guiView);
		_hidden.Remove(guiView);
		_queue.RemoveAll(q => q.View == guiView);
		guiView.UIC_TransitionBO.Hide();
		bool wasVisible = guiView.Visible;
		guiView.UIC_SetVisible(false);
		Refresh();
		if (wasVisible)
		{
			_dismissing.Add(guiView);
			guiView.UIC_Hide((v, result) =>
			{
				_dismissing.Remove(guiView);
				guiView.UIC_Destroy(null);
			});
		}
		else
		{
			guiView.UIC_Destroy(null);
		}
		ShowQueued();
	}

	public void DestroyView<T>() where T : IView
	{
		foreach (IGUIView view in _views.ToArray())
		{
			if (view is T)
			{
				DestroyView(view);
			}
		}
	}

	/// <summary>
	/// Destroys the popups from the top one down, as they were stacked, so that a popup's dismissed
	/// callback still finds the popups under it.
	/// </summary>
	public void DestroyAllPopups()
	{
		IGUIView[] views = _views.ToArray();
		for (int i = views.Length - 1; i >= 0; i--)
		{
			if (views[i].ViewType == ViewType.Popup)
			{
				DestroyView(views[i]);
			}
		}
	}

	/// <summary>
	/// Puts a view on top of the stack, showing it again if it was hidden. The type is the kind it
	/// is raised among; Unknown keeps its own.
	/// </summary>
	public void BringToForeground(IView view, ViewType type = ViewType.Unknown)
	{
		IGUIView guiView = view as IGUIView;
		if (guiView == null || !_views.Remove(guiView))
		{
			return;
		}
		_views.Add(guiView);
		if (guiView.Visible)
		{
			Refresh();
		}
		else
		{
			Show(guiView);
		}
	}

	/// <summary>
	/// The newest view of type T: with includeOccluded false not one that was hidden (one that a
	/// popup lies over is still found), with includeDismissing one that is fading out to be
	/// destroyed too.
	/// </summary>
	public T GetView<T>(bool includeOccluded = true, bool includeDismissing = true) where T : class, IView
	{
		for (int i = _views.Count - 1; i >= 0; i--)
		{
			T view = _views[i] as T;
			if (view != null && (includeOccluded || !_hidden.Contains(_views[i])))
			{
				return view;
			}
		}
		if (includeDismissing)
		{
			for (int i = _dismissing.Count - 1; i >= 0; i--)
			{
				T view = _dismissing[i] as T;
				if (view != null)
				{
					return view;
				}
			}
		}
		return null;
	}

	public bool IsVisible<T>() where T : class, IView
	{
		T view = GetView<T>(true, false);
		return view != null && view.Visible;
	}

	public int GetViewCount(ViewType type)
	{
		return Views(type).Count;
	}

	public List<IView> Views(ViewType type)
	{
		List<IView> views = new List<IView>();
		foreach (IGUIView view in _views)
		{
			if ((view.ViewType & type) != 0)
			{
				views.Add(view);
			}
		}
		return views;
	}

	public bool ArePopupsVisible()
	{
		foreach (IGUIView view in _views)
		{
			if (view.ViewType == ViewType.Popup && view.Visible)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The topmost shown view of type that takes input: with onlyFullyVisible one that has faded
	/// in all the way, with onlyIfInteractable one whose input is not blocked.
	/// </summary>
	public IView TopMostView(ViewType type = ViewType.Any, bool onlyFullyVisible = false, bool onlyIfInteractable = false, bool checkCustomContainers = false)
	{
		for (int i = _views.Count - 1; i >= 0; i--)
		{
			IGUIView view = _views[i];
			if (!view.Visible || !view.CanReceiveInput || (view.ViewType & type) == 0)
			{
				continue;
			}
			if ((onlyFullyVisible && view.Opacity < 1f) || (onlyIfInteractable && view.InputBlocked))
			{
				continue;
			}
			return view;
		}
		return null;
	}

	public IView FocusView()
	{
		return _focusView;
	}

	/// <summary>
	/// The scrim was clicked: the view it lies behind hears of it.
	/// </summary>
	public void OnScrimClicked()
	{
		if (_scrimTarget != null)
		{
			_scrimTarget.UIC_OnScrimClicked();
		}
	}

	/// <summary>
	/// Below zero when no view asks the scrim for another opacity; none does.
	/// </summary>
	public float GetScrimOpacityOverride()
	{
		return -1f;
	}

	/// <summary>
	/// A back press goes to the focus view, unless a modal view is up; true when it was handled.
	/// </summary>
	public bool OnBackPressed()
	{
		if (_modalUp)
		{
			return true;
		}
		IView view = TopMostView(ViewType.PopupMsgOrScreen);
		return view != null && view.OnBackPressed();
	}

	/// <summary>
	/// The view that hears of a drag or tap: the focus view when it listens for them.
	/// </summary>
	public IGestureInputListener GestureListener()
	{
		return _focusView != null && !_modalUp && _focusView.ListenForGestureInput ? _focusView : null;
	}

	public void OnToggleSFX()
	{
		foreach (IGUIView view in _views.ToArray())
		{
			view.UIC_OnToggleSFX();
		}
	}

	public void OnToggleMusic()
	{
		foreach (IGUIView view in _views.ToArray())
		{
			view.UIC_OnToggleMusic();
		}
	}

	/// <summary>
	/// True while a popup is shown or still loading.
	/// </summary>
	private bool ArePopupsBusy()
	{
		foreach (IGUIView view in _views)
		{
			if (view.ViewType == ViewType.Popup && (view.Visible || !view.ReadyToShow))
			{
				return true;
			}
		}
		return false;
	}

	private void ShowQueued()
	{
		if (_queue.Count > 0 && !ArePopupsBusy())
		{
			QueuedView next = _queue[0];
			_queue.RemoveAt(0);
			Load(next);
		}
	}

	/// <summary>
	/// Sets the depths, places the scrim, moves the focus and makes views passive under a modal
	/// view.
	/// </summary>
	private void Refresh()
	{
		AssignDepths();
		PlaceScrim();
		MoveFocus();
		bool modalUp = false;
		foreach (IGUIView view in _views)
		{
			modalUp |= view.Visible && view.Modal;
		}
		if (modalUp != _modalUp)
		{
			_modalUp = modalUp;
			// Views still loading have no elements to make passive yet.
			foreach (IGUIView view in _views.ToArray())
			{
				if (!view.Modal && view.ReadyToShow)
				{
					view.SetPassiveInputMode(modalUp);
				}
			}
		}
	}

	private void AssignDepths()
	{
		int screens = 0;
		int popups = 0;
		int messages = 0;
		foreach (IGUIView view in _views)
		{
			switch (view.ViewType)
			{
				case ViewType.Screen:
					view.UIC_Depth = view.InitialDepth - DEPTH_STEP * screens++;
					break;
				case ViewType.Popup:
					view.UIC_Depth = view.InitialDepth - DEPTH_STEP * popups++;
					break;
				case ViewType.Message:
					view.UIC_Depth = view.InitialDepth - DEPTH_STEP * messages++;
					break;
				default:
					if (view != _scrim)
					{
						view.UIC_Depth = view.InitialDepth;
					}
					break;
			}
		}
	}

	private void PlaceScrim()
	{
		_scrimTarget = null;
		for (int i = _views.Count - 1; i >= 0 && _scrimTarget == null; i--)
		{
			if (_views[i].Visible && _views[i].UseScrim)
			{
				_scrimTarget = _views[i];
			}
		}
		if (_scrimTarget == null)
		{
			if (_scrim != null && _scrim.Visible)
			{
				Hide(_scrim);
			}
			return;
		}
		if (_scrim == null)
		{
			// Kept before it loads, so that showing it does not make a second one.
			_scrim = MakeView<ScrimView>(null, true, null);
			Load(new QueuedView { View = _scrim });
			return;
		}
		_views.Remove(_scrim);
		_views.Insert(_views.IndexOf(_scrimTarget), _scrim);
		_scrim.UIC_Depth = _scrimTarget.Depth + DEPTH_STEP / 2;
		if (_scrim.ReadyToShow && !_scrim.Visible)
		{
			Show(_scrim);
		}
	}

	private void MoveFocus()
	{
		IView focus = TopMostView(ViewType.PopupMsgOrScreen);
		if (focus == _focusView)
		{
			return;
		}
		IGUIView previous = _focusView as IGUIView;
		_focusView = focus;
		if (previous != null)
		{
			// The view losing the focus (hidden or covered) takes no input any more: the input it
			// blocked is let go, since its busy overlay would block the new focus view's too.
			previous.UnblockInput();
		}
		if (previous != null && previous.Visible && _views.IndexOf(previous) < _views.IndexOf((IGUIView)focus))
		{
			_occluded.Add(previous);
			previous.UIC_OnOccluded(focus);
		}
		if (focus != null && _occluded.Remove((IGUIView)focus))
		{
			focus.UIC_OnRevealed();
		}
		if (OnNewFocusViewEvent != null)
		{
			OnNewFocusViewEvent(focus);
		}
	}

	private void Update()
	{
		if (Screen.width != _screenWidth || Screen.height != _screenHeight)
		{
			bool changed = _screenWidth != 0;
			_screenWidth = Screen.width;
			_screenHeight = Screen.height;
			if (changed)
			{
				foreach (IGUIView view in _views.ToArray())
				{
					view.UIC_OnScreenSizeChanged();
				}
			}
		}
		foreach (IGUIView view in _views.ToArray())
		{
			if (view.ReadyToShow && (view.Visible || view.UpdatesWhenHidden))
			{
				view.UIC_Update();
			}
		}
	}

	private void OnApplicationFocus(bool isFocused)
	{
		foreach (IGUIView view in _views.ToArray())
		{
			view.UIC_OnApplicationFocus(isFocused);
		}
	}

	private void OnApplicationPause(bool isPaused)
	{
		foreach (IGUIView view in _views.ToArray())
		{
			view.UIC_OnApplicationPause(isPaused);
		}
	}

	/// <summary>
	/// A reset destroys every view at once, and this controller.
	/// </summary>
	public void Reset()
	{
		foreach (IGUIView view in _views.ToArray())
		{
			view.UIC_Destroy(null);
		}
		foreach (IGUIView view in _dismissing.ToArray())
		{
			view.UIC_Destroy(null);
		}
		_views.Clear();
		_dismissing.Clear();
		_queue.Clear();
		_instance = null;
		this.DestroyAll();
	}
}
