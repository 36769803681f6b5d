/// <summary>
/// Contract for a UI view: identity, depth, input blocking, visibility, fades and show or hide,
/// plus UIC_ prefixed lifecycle steps that initialize, load state, prefab and resources, show, hide
/// and destroy the view, and FTUE hooks that expose, highlight or trigger elements. It also takes
/// on the gesture input, transition info and logging contracts.
/// </summary>
public interface IView : IGestureInputListener, ITransitionInfo, ILoggable
{
    string Name { get; }
    string Id { get; }
    string FullId { get; }
    ViewType ViewType { get; }
    bool Initialized { get; }
    bool ReadyToShow { get; }
    bool Modal { get; }
    bool CanReceiveInput { get; }
    bool UpdatesWhenHidden { get; }
    bool Active { get; }
    int InitialDepth { get; }
    int Depth { get; set; }

    /// <summary>
    /// Write-only, unlike Depth, which can be both read and set.
    /// </summary>
    int UIC_Depth { set; }
    bool GU_TopUIHomeButtonEnabled();
    bool GU_TopUIEnabled();
    bool GU_TopUIVisible();
    /// <summary>
    /// Read-only; InputEnabled below is the settable input flag.
    /// </summary>
    bool InputBlocked
    {
        get;
    }
    bool InputEnabled { get; set; }
    void SetPassiveInputMode(bool passive);
    void AsyncBlockInput();
    void UnblockInput();
    bool UseScrim { get; }
    void UIC_OnReadyToShow();
    void UIC_On3DCameraTransitionComplete();
    void UIC_OnFadeInComplete();
    void UIC_OnFadeOutComplete();
    void UIC_OnOccluded(IView occludedBy);
    void UIC_OnRevealed();
    void UIC_OnScrimClicked();

    bool Enabled { get; }
    bool Visible { get; }

    /// <summary>
    /// The callback is for when the view is shown or becomes ready to show, the same kind stored by
    /// UIC_SetOnShownOrReadyToShowCallback.
    /// </summary>
    void Show(UIC_Callback onShownOrReadyToShowCallback);
    void Hide();
    void Destroy();

    /// <summary>
    /// Both arguments are optional; onFinished receives the view that faded.
    /// </summary>
    void FadeIn(
        System.Action<IView> onFinished = null,
        float? duration = null);

    void FadeOut(
        System.Action<IView> onFinished = null,
        float? duration = null);

    void FinishPendingFade();

    /// <summary>
    /// Each UIC_ step takes an optional callback and returns a bool.
    /// </summary>
    bool UIC_Initialize(UIC_Callback callback = null);
    bool UIC_LoadState(UIC_Callback callback = null);
    bool UIC_LoadMainPrefab(UIC_Callback callback = null);
    bool UIC_LoadUIResources(UIC_Callback callback = null);
    bool UIC_Show(UIC_Callback callback = null);
    bool UIC_Hide(UIC_Callback callback = null);
    bool UIC_Destroy(UIC_Callback callback = null);

    /// <summary>
    /// Write-only, unlike the readable Enabled.
    /// </summary>
    bool UIC_Enabled { set; }
    void UIC_Update();
    void UIC_OnApplicationPause(bool isPaused);
    void UIC_OnApplicationFocus(bool isFocused);
    void UIC_OnScreenSizeChanged();
    void UIC_OnToggleMusic();
    void UIC_OnToggleSFX();
    int UIC_PresentationChg();
    /// <summary>
    /// UIC_SetShowWhenReady and UIC_ShowWhenReady set and read the same flag by name.
    /// </summary>
    void UIC_SetActive(bool active);
    void UIC_SetShowWhenReady(bool showWhenReady);
    bool UIC_ShowWhenReady();

    void UIC_SetOnShownOrReadyToShowCallback(UIC_Callback callback);
    UIC_Callback UIC_OnShownOrReadyToShowCallback();
    BusyOverlay UIC_TransitionBO { get; set; }

    //FTUE
    UnityEngine.MonoBehaviour GetUnitButtonForFtue(int rarity, int rarityChild, DragArrowStartItemTypes type, ConsumeUnitType consumeUnitType);
    /// <summary>
    /// Two overloads, one for highlighted and one for hidden element kinds.
    /// </summary>
    UnityEngine.MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType);
    UnityEngine.MonoBehaviour GetElementForFtue(FtueHiddenElements elementType);
    void HighlightElementForFtue(FtueHighlightedElements elementType, float toOpacity, float duration);
    void ResetElementHighlightForFtue(FtueHighlightedElements elementType);
    bool TriggerButtonEvent(FtueHighlightedElements elementType);
    bool SimDefFtueAction(FtueScriptStep step);

    //hardware buttons
    bool OnBackPressed();
}
