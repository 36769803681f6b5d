using System.Collections.Generic;

/// <summary>
/// One request for the busy overlay, the modal BusyOverlayView that blocks input while something
/// loads. The overlay is up while any request is showing; it looks as the newest request's mode
/// asks, and goes when the last request is hidden.
/// </summary>
public class BusyOverlay
{
	/// <summary>
	/// The message shown under rotating tips when the caller names none.
	/// </summary>
	private const string DEFAULT_MESSAGE = "CLICKCATCHER_WAIT";

	public enum BusyOverlayMode
	{
		/// <summary>
		/// Blocks input and shows nothing.
		/// </summary>
		disabled,
		darkenedScreen,
		rotatingTips,
		/// <summary>
		/// Keeps the look the overlay has.
		/// </summary>
		existing
	}

	private BusyOverlayMode _mode;
	private string _message;
	private UIC_Callback _onShownCallback;
	/// <summary>
	/// Set once the request's delay has passed.
	/// </summary>
	private bool _displayed;

	private static Manager Overlays
	{
		get { return Injector.Instance.Get<Manager>(); }
	}

	/// <summary>
	/// Puts the overlay up after delay seconds, unless Hide comes first.
	/// </summary>
	public void Show(BusyOverlayMode mode = BusyOverlayMode.disabled, float delay = 0f, string message = null, UIC_Callback onShownCallback = null)
	{
		_mode = mode;
		_message = message ?? DEFAULT_MESSAGE;
		_onShownCallback = onShownCallback;
		Overlays.Show(this, delay);
	}

	public void Hide()
	{
		Overlays.Hide(this);
	}

	public bool IsShowing()
	{
		return Overlays.IsShowing(this);
	}

	public static bool IsAnyShowing()
	{
		return Overlays.IsAnyShowing();
	}

	/// <summary>
	/// True while the overlay shows rotating tips or a darkened screen.
	/// </summary>
	public static bool IsAnyWaitMessageShowing()
	{
		return Overlays.IsAnyWaitMessageShowing();
	}

	/// <summary>
	/// Keeps the showing requests and the one BusyOverlayView, made when first needed.
	/// </summary>
	public class Manager
	{
		[Inject]
		private CoroutineCreator _coroutineCreator;

		private readonly List<BusyOverlay> _showing = new List<BusyOverlay>();
		private BusyOverlayView _view;
		private bool _makingView;

		public void Show(BusyOverlay overlay, float delay)
		{
			_showing.Remove(overlay);
			_showing.Add(overlay);
			overlay._displayed = false;
			if (delay <= 0f)
			{
				Display(overlay);
			}
			else
			{
				_coroutineCreator.DelayAction(() => Display(overlay), delay);
			}
		}

		public void Hide(BusyOverlay overlay)
		{
			if (!_showing.Remove(overlay))
			{
				return;
			}
			overlay._displayed = false;
			if (_showing.Count == 0 && _view != null && _view.ReadyToShow)
			{
				_view.ClearWaitMessage();
			}
		}

		public bool IsShowing(BusyOverlay overlay)
		{
			return _showing.Contains(overlay);
		}

		public bool IsAnyShowing()
		{
			return _showing.Count > 0;
		}

		public bool IsAnyWaitMessageShowing()
		{
			return _view != null && _view.ReadyToShow && _view.IsWaitMessageShowing();
		}

		private void Display(BusyOverlay overlay)
		{
			if (!_showing.Contains(overlay))
			{
				return;
			}
			overlay._displayed = true;
			if (_view == null)
			{
				// The view's own loading asks for the overlay too; that request waits for it.
				if (!_makingView)
				{
					_makingView = true;
					BusyOverlayView view = UIController.Instance.ShowView<BusyOverlayView>(null, false, OnViewReady);
					_makingView = false;
					_view = _view ?? view;
				}
				return;
			}
			if (_view.ReadyToShow)
			{
				_view.ShowWaitMessage(overlay._mode, overlay._message, overlay._onShownCallback);
			}
		}

		private void OnViewReady(IView view, bool result)
		{
			_view = result ? (BusyOverlayView)view : null;
			if (_view == null)
			{
				return;
			}
			for (int i = _showing.Count - 1; i >= 0; i--)
			{
				if (_showing[i]._displayed)
				{
					Display(_showing[i]);
					return;
				}
			}
		}
	}
}
