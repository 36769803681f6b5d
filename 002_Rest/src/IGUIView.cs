using System;
using System.Collections;
using iGUI;
using UnityEngine;

/// <summary>
/// Base of every view. The UI controller makes it, injects it and runs its UIC_* life cycle:
/// UIC_Initialize, UIC_LoadState, UIC_LoadMainPrefab, UIC_LoadUIResources, UIC_OnReadyToShow,
/// then UIC_Show with a fade in, UIC_Hide with a fade out, and UIC_Destroy. Each step takes the
/// callback the controller waits for; an override that loads asynchronously passes null to the
/// base and calls the callback itself. The view's prefab (SetPrefab) is a resource whose root holds
/// an iGUIRoot and either its Elements or an iGUIContext, which binds the Elements fields to the
/// prefab's elements by variableName.
/// </summary>
public class IGUIView : IView
{
	/// <summary>
	/// Seconds a popup takes to fade in or out.
	/// </summary>
	protected const float DEFAULT_POPUP_FADE_DURATION = 0.5f;

	private static int _nextId;

	[Inject]
	protected Domain _domain;
	[Inject]
	protected LocalizationManager _localizationManager;
	[Inject]
	protected MessageManager _messageManager;
	[Inject]
	protected StateController _stateController;
	[Inject]
	protected CoroutineCreator _coroutineCreator;
	[Inject]
	protected ResourceCache _resourceCache;
	[Inject]
	protected FTUEManager _ftueManager;
	[Inject]
	protected LifecycleController _lifecycleController;
	[Inject]
	protected Config _config;
	[Inject]
	protected Client _client;
	[Inject]
	private UIController _uiController;

	protected Elements _elements;
	protected iGUIRoot _root;

	private readonly string _id = (++_nextId).ToString();
	private string _prefabName;
	private bool _useBuiltInResources;
	private int _depth;
	private bool _initialized;
	private bool _readyToShow;
	private bool _visible;
	private bool _showWhenReady = true;
	private UIC_Callback _onShownOrReadyToShowCallback;
	private bool _inputBlocked;
	private bool _inputEnabled = true;
	private bool _passiveInputMode;
	private readonly BusyOverlay _asyncBlockInputBO = new BusyOverlay();

	private int _fadeId;
	private bool _fading;
	private float _fadeTo;
	private Action<IView> _fadeFinished;

	public virtual ViewType ViewType
	{
		get { return ViewType.Unknown; }
	}

	public virtual int InitialDepth
	{
		get { return (int)DepthEnum.Base; }
	}

	/// <summary>
	/// The depth the controller gave the view: lower depths draw on top and take input first.
	/// </summary>
	public int Depth
	{
		get { return _depth; }
		set
		{
			_depth = value;
			if (_root != null)
			{
				_root.depth = value;
			}
		}
	}

	public int UIC_Depth
	{
		set { Depth = value; }
	}

	public string Name
	{
		get { return GetType().Name; }
	}

	public string Id
	{
		get { return _id; }
	}

	public string FullId
	{
		get { return Name + "#" + _id; }
	}

	public bool Initialized
	{
		get { return _initialized; }
	}

	public bool ReadyToShow
	{
		get { return _readyToShow; }
	}

	public virtual bool Modal
	{
		get { return false; }
	}

	public virtual bool CanReceiveInput
	{
		get { return true; }
	}

	public virtual bool UpdatesWhenHidden
	{
		get { return false; }
	}

	public virtual bool UseScrim
	{
		get { return false; }
	}

	/// <summary>
	/// The root's scene object is active from the load or the show until the hide.
	/// </summary>
	public bool Active
	{
		get { return _root != null && _root.gameObject.activeSelf; }
	}

	/// <summary>
	/// True while the root draws and takes input.
	/// </summary>
	public bool Enabled
	{
		get { return _root != null && _root.enabled; }
		set
		{
			if (_root != null)
			{
				_root.enabled = value;
			}
		}
	}

	public bool UIC_Enabled
	{
		set { Enabled = value; }
	}

	/// <summary>
	/// True from Show until Hide.
	/// </summary>
	public bool Visible
	{
		get { return _visible; }
	}

	public float Opacity
	{
		get { return _root != null ? _root.opacity : 0f; }
		set
		{
			if (_root != null)
			{
				_root.opacity = value;
			}
		}
	}

	public iGUIRoot Root
	{
		get { return _root; }
	}

	public bool ViewHasElements
	{
		get { return _elements != null; }
	}

	/// <summary>
	/// The table the view was shown with; null when it was shown without one.
	/// </summary>
	public Hashtable TransitionInfo { get; private set; }

	protected UIController UIC
	{
		get { return _uiController; }
	}

	public void SetPrefab(string prefabName)
	{
		_prefabName = prefabName;
	}

	/// <summary>
	/// Views shown before any download (loading screen, scrim, busy overlay) say that their prefab
	/// is built in; every view's prefab ships under Resources here, so both load the same way.
	/// </summary>
	public void SetUseBuiltInResources(bool useBuiltInResources)
	{
		_useBuiltInResources = useBuiltInResources;
	}

	// -- Life cycle ---------------------------------------------------------

	public virtual bool UIC_Initialize(UIC_Callback callback = null)
	{
		_initialized = true;
		return Done(callback);
	}

	public virtual bool UIC_LoadState(UIC_Callback callback = null)
	{
		return Done(callback);
	}

	/// <summary>
	/// Instantiates the prefab, whose Elements its iGUIContext binds, and initializes them; the
	/// root draws nothing until the view is shown.
	/// </summary>
	public virtual bool UIC_LoadMainPrefab(UIC_Callback callback = null)
	{
		GameObject prefab = string.IsNullOrEmpty(_prefabName) ? null : Resources.Load(_prefabName, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			this.LogError("No prefab " + _prefabName + " for " + Name);
			return false;
		}
		// The prefab's iGUIContext binds its Elements once, on the loaded prefab, as the editor
		// would have; a prefab that holds its Elements already keeps them.
		iGUIContext context = prefab.GetComponent<iGUIContext>();
		if (context != null && prefab.GetComponent<Elements>() == null)
		{
			context.Setup();
		}
		GameObject instance = (GameObject)UnityEngine.Object.Instantiate(prefab);
		_root = instance.GetComponent<iGUIRoot>();
		_elements = instance.GetComponent<Elements>();
		_root.depth = _depth;
		_root.opacity = 0f;
		_root.enabled = false;
		ApplyInputMode();
		if (_elements != null)
		{
			_elements.Initialize(() => Done(callback));
		}
		else
		{
			Done(callback);
		}
		return true;
	}

	public virtual bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		return Done(callback);
	}

	public virtual void UIC_OnReadyToShow()
	{
	}

	/// <summary>
	/// Enables the root, which the controller has activated; the controller fades it in.
	/// </summary>
	public virtual bool UIC_Show(UIC_Callback callback = null)
	{
		Enabled = true;
		return Done(callback);
	}

	/// <summary>
	/// Fades out, then deactivates the root and calls back.
	/// </summary>
	public virtual bool UIC_Hide(UIC_Callback callback = null)
	{
		FadeOut(view =>
		{
			Enabled = false;
			UIC_SetActive(false);
			UIC_OnFadeOutComplete();
			Done(callback);
		});
		return true;
	}

	public virtual bool UIC_Destroy(UIC_Callback callback = null)
	{
		FinishPendingFade();
		_asyncBlockInputBO.Hide();
		if (_root != null)
		{
			UnityEngine.Object.Destroy(_root.gameObject);
		}
		_root = null;
		_elements = null;
		return Done(callback);
	}

	public virtual void UIC_Update()
	{
	}

	public virtual void UIC_OnFadeInComplete()
	{
	}

	public virtual void UIC_OnFadeOutComplete()
	{
	}

	public virtual void UIC_OnOccluded(IView occludedBy)
	{
	}

	public virtual void UIC_OnRevealed()
	{
	}

	public virtual void UIC_OnScrimClicked()
	{
	}

	public virtual void UIC_On3DCameraTransitionComplete()
	{
	}

	public virtual void UIC_OnApplicationPause(bool isPaused)
	{
	}

	public virtual void UIC_OnApplicationFocus(bool isFocused)
	{
	}

	public virtual void UIC_OnScreenSizeChanged()
	{
	}

	public virtual void UIC_OnToggleMusic()
	{
	}

	public virtual void UIC_OnToggleSFX()
	{
	}

	public virtual int UIC_PresentationChg()
	{
		return 0;
	}

	public void UIC_SetActive(bool active)
	{
		if (_root != null)
		{
			_root.gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Called by the controller once the view has loaded.
	/// </summary>
	internal void UIC_SetReadyToShow()
	{
		_readyToShow = true;
	}

	/// <summary>
	/// Called by the controller as the view is shown or hidden.
	/// </summary>
	internal void UIC_SetVisible(bool visible)
	{
		_visible = visible;
	}

	public void UIC_SetShowWhenReady(bool showWhenReady)
	{
		_showWhenReady = showWhenReady;
	}

	public bool UIC_ShowWhenReady()
	{
		return _showWhenReady;
	}

	public void UIC_SetOnShownOrReadyToShowCallback(UIC_Callback callback)
	{
		_onShownOrReadyToShowCallback = callback;
	}

	public UIC_Callback UIC_OnShownOrReadyToShowCallback()
	{
		return _onShownOrReadyToShowCallback;
	}

	/// <summary>
	/// The overlay the controller shows while the view loads.
	/// </summary>
	public BusyOverlay UIC_TransitionBO { get; set; }

	private bool Done(UIC_Callback callback)
	{
		if (callback != null)
		{
			callback(this, true);
		}
		return true;
	}

	// -- Showing ------------------------------------------------------------

	public void Show(UIC_Callback onShownOrReadyToShowCallback = null)
	{
		_uiController.Show(this, onShownOrReadyToShowCallback);
	}

	public void Hide()
	{
		_uiController.Hide(this);
	}

	public void Destroy()
	{
		_uiController.DestroyView(this);
	}

	public virtual float DefaultFadeInDuration()
	{
		return DEFAULT_POPUP_FADE_DURATION;
	}

	public virtual float DefaultFadeOutDuration()
	{
		return DEFAULT_POPUP_FADE_DURATION;
	}

	public void FadeIn(Action<IView> onFinished = null, float? duration = null)
	{
		Fade(1f, duration ?? DefaultFadeInDuration(), onFinished);
	}

	public void FadeOut(Action<IView> onFinished = null, float? duration = null)
	{
		Fade(0f, duration ?? DefaultFadeOutDuration(), onFinished);
	}

	public void FinishPendingFade()
	{
		if (!_fading)
		{
			return;
		}
		_fading = false;
		_fadeId++;
		Opacity = _fadeTo;
		Action<IView> finished = _fadeFinished;
		_fadeFinished = null;
		if (finished != null)
		{
			finished(this);
		}
	}

	private void Fade(float to, float duration, Action<IView> onFinished)
	{
		FinishPendingFade();
		_fading = true;
		_fadeTo = to;
		_fadeFinished = onFinished;
		if (duration <= 0f || _root == null)
		{
			FinishPendingFade();
			return;
		}
		_uiController.StartCoroutine(FadeOverFrames(Opacity, to, duration, ++_fadeId));
	}

	private IEnumerator FadeOverFrames(float from, float to, float duration, int fadeId)
	{
		for (float t = 0f; t < duration; t += Time.deltaTime)
		{
			if (fadeId != _fadeId)
			{
				yield break;
			}
			Opacity = Mathf.Lerp(from, to, t / duration);
			yield return null;
		}
		if (fadeId == _fadeId)
		{
			FinishPendingFade();
		}
	}

	// -- Top UI -------------------------------------------------------------

	public virtual bool GU_TopUIHomeButtonEnabled()
	{
		return true;
	}

	public virtual bool GU_TopUIEnabled()
	{
		return true;
	}

	public virtual bool GU_TopUIVisible()
	{
		return true;
	}

	public virtual bool IsTooltipShouldBeShown()
	{
		return true;
	}

	// -- Input --------------------------------------------------------------

	public bool InputBlocked
	{
		get { return _inputBlocked; }
	}

	public bool InputEnabled
	{
		get { return _inputEnabled; }
		set
		{
			_inputEnabled = value;
			ApplyInputMode();
		}
	}

	/// <summary>
	/// The controller makes every view passive while a modal view is up.
	/// </summary>
	public virtual void SetPassiveInputMode(bool passive)
	{
		_passiveInputMode = passive;
		ApplyInputMode();
	}

	private void ApplyInputMode()
	{
		if (_root != null)
		{
			_root.passive = _passiveInputMode || !_inputEnabled;
		}
	}

	/// <summary>
	/// A handler that runs callback with the view's input blocked and the overlay up, and unblocks
	/// when it returns; a click while input is blocked or the FTUE holds input is dropped.
	/// </summary>
	public iGUIEventCallback BlockInput(iGUIEventCallback callback, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		return WrapInput(callback, mode, delay, message, true, false);
	}

	public iGUIEventCallback BlockInput_FTUEInputAllowed(iGUIEventCallback callback, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		return WrapInput(callback, mode, delay, message, true, true);
	}

	/// <summary>
	/// As BlockInput, but input stays blocked and the overlay up until UnblockInput.
	/// </summary>
	public iGUIEventCallback AsyncBlockInput(iGUIEventCallback callback = null, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		return WrapInput(callback, mode, delay, message, false, false);
	}

	public iGUIEventCallback AsyncBlockInput_FTUEInputAllowed(iGUIEventCallback callback = null, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		return WrapInput(callback, mode, delay, message, false, true);
	}

	void IView.AsyncBlockInput()
	{
		AsyncBlockInput()(null);
	}

	public Action BlockAction(Action action, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		iGUIEventCallback handler = WrapInput(caller => action(), mode, delay, message, true, false);
		return () => handler(null);
	}

	public Action AsyncBlockAction(Action action, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		iGUIEventCallback handler = WrapInput(caller => action(), mode, delay, message, false, false);
		return () => handler(null);
	}

	public Action AsyncBlockAction_FTUEInputAllowed(Action action, BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null)
	{
		iGUIEventCallback handler = WrapInput(caller => action(), mode, delay, message, false, true);
		return () => handler(null);
	}

	private iGUIEventCallback WrapInput(iGUIEventCallback callback, BusyOverlay.BusyOverlayMode mode, float delay, string message, bool unblockAfter, bool ftueInputAllowed)
	{
		return caller =>
		{
			if (_inputBlocked || (!ftueInputAllowed && _ftueManager.IsFtueOverridingInput()))
			{
				return;
			}
			_inputBlocked = true;
			ShowAsyncBlockInputBO(mode, delay, message);
			if (callback != null)
			{
				callback(caller);
			}
			if (unblockAfter)
			{
				UnblockInput();
			}
		};
	}

	public void UnblockInput()
	{
		_inputBlocked = false;
		HideAsyncBlockInputBO();
	}

	public void ShowAsyncBlockInputBO(BusyOverlay.BusyOverlayMode mode = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string message = null, UIC_Callback onShownCallback = null)
	{
		_asyncBlockInputBO.Show(mode, delay, message, onShownCallback);
	}

	public void HideAsyncBlockInputBO()
	{
		_asyncBlockInputBO.Hide();
	}

	public virtual bool OnBackPressed()
	{
		return false;
	}

	// -- Gestures -----------------------------------------------------------

	public virtual bool ListenForGestureInput
	{
		get { return false; }
	}

	public virtual void OnDragStartCallback(Vector3 currentPosition)
	{
	}

	public virtual void OnDragCallback(Vector3 lastPosition, Vector3 currentPosition)
	{
	}

	public virtual void OnDragEndCallback(Vector3 currentPosition)
	{
	}

	public virtual void OnDragCancelCallback()
	{
	}

	public virtual void OnTapCallback(Vector3 currentPosition)
	{
	}

	// -- FTUE ---------------------------------------------------------------

	public virtual MonoBehaviour GetUnitButtonForFtue(int rarity, int rarityChild, DragArrowStartItemTypes type, ConsumeUnitType consumeUnitType)
	{
		return null;
	}

	public virtual MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		return null;
	}

	public virtual MonoBehaviour GetElementForFtue(FtueHiddenElements elementType)
	{
		return null;
	}

	public virtual void HighlightElementForFtue(FtueHighlightedElements elementType, float toOpacity, float duration)
	{
	}

	public virtual void ResetElementHighlightForFtue(FtueHighlightedElements elementType)
	{
	}

	public virtual bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		return false;
	}

	public virtual bool SimDefFtueAction(FtueScriptStep step)
	{
		return false;
	}

	// -- Transition info ----------------------------------------------------

	public void SetTransitionInfo(Hashtable transitionInfo)
	{
		TransitionInfo = transitionInfo;
	}

	public void ClearTransitionInfo()
	{
		TransitionInfo = null;
	}

	public bool HasTransitionInfo()
	{
		return TransitionInfo != null;
	}

	public void AddTransitionInfoItem(object key, object value)
	{
		if (TransitionInfo == null)
		{
			TransitionInfo = new Hashtable();
		}
		TransitionInfo[key] = value;
	}

	public void RemoveTransitionInfoItem(object key)
	{
		if (TransitionInfo != null)
		{
			TransitionInfo.Remove(key);
		}
	}

	public bool HasTransitionInfoItem(string key)
	{
		return TransitionInfo != null && TransitionInfo.ContainsKey(key);
	}

	public object GetTransitionInfoItem(string key)
	{
		return TransitionInfo != null ? TransitionInfo[key] : null;
	}

	/// <summary>
	/// The item's text, whatever its type (a node step is stored as an int); null when it is missing.
	/// </summary>
	public string GetTransitionInfoItemString(string key)
	{
		object item = GetTransitionInfoItem(key);
		return item == null ? null : item.ToString();
	}
}
