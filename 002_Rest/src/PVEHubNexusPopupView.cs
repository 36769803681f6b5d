/*
 * Shows a popup listing the maps of a nexus event and lets the player enter one. Loading reads the
 * event from the transition info and holds back the load callback until the map element pool has
 * been fetched. When ready to show, it sorts the maps, pulls one pooled element per map into the
 * scroll area and wires their clicks. Showing starts a once-per-second coroutine that refreshes
 * the timer. Destroying returns the elements to the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVEHubNexusPopupView : PopupView
{
    public const string NEXUS_MAP_KEY = "NEXUS_MAP_KEY";
    private const string NEXUS_MAP_SMART = "PVEHubNexusMapSmart";
    public const string NEXUS_CONFIRMATION_EXPLANATION = "NEXUS_COMMIT_MAP_EXPLANATION";
    public const string NEXUS_CONFIRMATION_QUIT_BUTTON = "NEXUS_COMMIT_MAP_EXPLANATION_QUIT_BUTTON";
    public const string NEXUS_CONFIRMATION_CANCEL_BUTTON = "NEXUS_COMMIT_MAP_EXPLANATION_CONTINUE_BUTTON";
    
    [Inject] private AudioPoolSystem _audioSystem;
    [Inject] private ConsumeScreenHelper _consumeScreenHelper;
    [Inject] private NexusTimeoutHelper _timeoutHelper;

    private SmartObjectPool _nexusMapPool;
    private NexusMapEventDO _nexusEvent;
    /// <summary>
    /// Keeps every element taken from the pool so that UIC_Destroy can return them.
    /// </summary>
    private List<PVEHubNexusMapSmartElements> _mapSmartElements = new List<PVEHubNexusMapSmartElements>();
    /// <summary>
    /// Gates the load-state callback until NexusMapSmartPoolReady has been called.
    /// </summary>
    private readonly Waiter _loadStateWaiter = new Waiter();

    public PVEHubNexusPopupView()
    {
    }
    
    private PVEHubNexusPopupElements Elements { get { return (PVEHubNexusPopupElements) _elements; } }
    
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        _domain = Injector.Instance.Get<Domain>();
        SetPrefab("PVEHubNexusPopupV");
        return base.UIC_Initialize(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        this.Elements.PVEHubNexusPopupElements_Close.clickUpCallback = OnClose;
        this.Elements.PVEHubNexusPopupElements_Back.clickUpCallback = OnBack;
        this.Elements.SetNexusEventData(_nexusEvent);
        
        // Sorts a copy so the event's own list keeps its order.
        List<NexusMapDO> maps = new List<NexusMapDO>(_nexusEvent.Maps);
        maps.Sort(SortMaps);

        for (int i = 0; i < maps.Count; i++)
        {
            PVEHubNexusMapSmartElements elements = GetNexusMapSmartFromPool();
            elements.SetData(maps[i]);
            // Each map gets an equal share of the height, e.g. 4 maps give 0.25 each.
            elements.SetHeight(1f / maps.Count);
            elements.EnterClicked = HandleMapClicked;
            _mapSmartElements.Add(elements);
        }

        // The scroll area grows by 0.3 per map, e.g. 4 maps give 1.2.
        this.Elements.PVEHubNexusPopupElements_NexusMapScroll.areaHeight = 0.3f * _mapSmartElements.Count;
        SmartObjectUtil.RefreshRectAfterOneFrame(this.Elements.PVEHubNexusPopupElements_NexusMapScroll);
        
        base.UIC_OnReadyToShow();
    }

    public override bool UIC_Show(UIC_Callback callback = null)
    {
        _coroutineCreator.StartCoroutine(UpdateRemainingTimeHelper());
        return base.UIC_Show(callback);
    }

    private static int SortMaps(NexusMapDO a, NexusMapDO b)
    {
        // Sorts in descending SortOrder: for a=1 and b=3 the result is 2, so b comes first.
        return b.SortOrder - a.SortOrder;
    }
    
    private void HandleMapClicked(NexusMapDO map)
    {
        _audioSystem.PlayUIButtonClick();

        // A locked event shows the insufficient-keys message and does not enter the map.
        if (map.NexusEvent.IsLocked)
        {
            _messageManager.ShowMessage(null, _localizationManager.Localize("INSUFFICIENT_NEXUS_KEYS"), null,
                string.Empty, true);

            return;
        }
        
        // Stops if adding one more to the roster would pass its maximum size.
        if (_domain.Roster.PutsOverMaxRosterSizeLimit(1))
        {
            _consumeScreenHelper.RosterFullMessage();
            return;
        }
        
        // Hands the chosen map to the nexus screen state under its selection key.
        _stateController.
                EnterState<NexusScreenState>(new Hashtable {
                                {NexusScreenView.SELECTED_NEXUS_MAP, map}
                    });
    }

    public override bool UIC_LoadState(UIC_Callback callback)
    {
        _nexusEvent = GetTransitionInfoItem(NEXUS_MAP_KEY) as NexusMapEventDO;

        // The wait is set up before the pool is requested, so a pool callback that arrives at once
        // is still counted.
        _loadStateWaiter
                .Wait(NexusMapSmartPoolReady)
                .OnFinished( () =>
                 {
                     callback.Invoke(this, true);
                 });


        SmartObjectPool.GetOrCreateSmartObjectPool(NEXUS_MAP_SMART, pool =>
        {
            _nexusMapPool = pool;
            NexusMapSmartPoolReady();
        });
        
        // The base gets no callback; the waiter invokes the caller's callback once the pool is
        // ready.
        return base.UIC_LoadState(null);
    }
    
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        foreach (PVEHubNexusMapSmartElements elements in _mapSmartElements)
        {
            // Clears the click handler so a reused pool element no longer calls into this view.
            elements.EnterClicked = null;
            _nexusMapPool.CleanElement(elements.gameObject);
        }
        _mapSmartElements.Clear();
        return base.UIC_Destroy(callback);
    }

    private void NexusMapSmartPoolReady()
    {
        _loadStateWaiter.Called(NexusMapSmartPoolReady);
    }

    private void OnClose(iGUI.iGUIElement element = null)
    {
        _audioSystem.PlayPopupCloseSound();
        UIC.DestroyAllPopups();
    }

    private void OnBack(iGUI.iGUIElement element = null)
    {
        _audioSystem.PlayPopupCloseSound();
        Destroy();
    }

    public override void UIC_OnScrimClicked()
    {
        OnBack(null);
    }

    private PVEHubNexusMapSmartElements GetNexusMapSmartFromPool()
    {
        return SmartObjectUtil.PushListItemWithAllocatedElement<PVEHubNexusMapSmartElements>(Elements.PVEHubNexusPopupElements_NexusMapScroll, _nexusMapPool.GetElement(), -2);
    }

    private void ReleaseSmartElementToPool(PVEHubNexusMapSmartElements elements)
    {
        _nexusMapPool.CleanElement(elements.gameObject);
    }
    
    public override bool OnBackPressed()
    {
        OnBack(null);
        // Returns true after closing the popup the same way the back button does.
        return true;
    }

    private IEnumerator UpdateRemainingTimeHelper()
    {
        // Runs only while the view is active and has an event.
        while (Active && _nexusEvent != null)
        {
            Elements.UpdateTimerLabel();
            
            // Stops once the expired popup has been shown, whose action destroys this view, or
            // once the event is no longer active and unlocked.
            if(_timeoutHelper.ShowExpiredPopupIfNecessary(_nexusEvent, 
                   ()=> UIC.GetView<PVEHubNexusPopupView>().Destroy()) ||
                !_nexusEvent.IsActiveAndUnlocked)
                yield break;
            
            yield return new WaitForSeconds(1);
        }
    }
}
