/*
 * Shows a popup that offers to refill stamina for premium currency. It also shows a countdown to
 * the next stamina point and has a quest button that enters the main screen state. UIC_Show sets
 * the refill button's label and action from the player's balance. UIC_OnReadyToShow wires the
 * labels and starts a once-per-second coroutine chain that redraws the timer, and UIC_Hide stops
 * that chain through the shared _timerUpdating flag. A refill calls the stamina service and hides
 * the popup at once; success destroys it and failure shows it again. The top bar's premium
 * currency display is forced visible while the popup is open and restored by the close paths.
 */
using System;
using System.Collections;

using iGUI;


using UnityEngine;




using Object = UnityEngine.Object;

public class BuyStaminaPopupView : PopupView
{
    [Inject]
    private GlobalUi _globalUi = default(GlobalUi);
    
    [Inject]
    private StaminaUpdater _staminaUpdater = default(StaminaUpdater);
    
    [Inject]
    private RefreshStaminaService _refreshStaminaService = default(RefreshStaminaService);
    
    /// <summary>
    /// Whether the top bar's premium currency was already visible when the popup showed; OnClose
    /// and DoRefreshStaminaRpcCall hide it again only when it was not.
    /// </summary>
    private bool _premiumCurrencyWasShown;
    
    /// <summary>
    /// Keeps the IncrementTimer chain alive. UIC_Hide clears it, and so does UpdateTimer once
    /// stamina is full; the next tick then sees false and stops scheduling.
    /// </summary>
    private bool _timerUpdating;
    
    public BuyStaminaPopupView()
    {
    }

    private BuyStaminaPopupElements Elements
    {
        get { return (BuyStaminaPopupElements) _elements; }
    }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("BuyStaminaPopupV");
        return base.UIC_Initialize(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();
        this.Elements.CloseButton.clickUpCallback = this.OnClose;
        this.Elements.QuestButton.clickUpCallback = this.OnQuest;
        this.Elements.CostTitleLabel.label.text = this._localizationManager.Localize("REFRESH_COST");
        this.Elements.QuestButton.label.text = this._localizationManager.Localize("NEXUS_BUTTON_LOC_STRING");
        this.Elements.NextStaminaLabel.label.text = this._localizationManager.Localize("REFRESH_TIME_NEXT_STAMINA");
        // The quest button is inert whenever the top bar forbids navigating away through stamina
        // and energy popups.
        this.Elements.QuestButton.passive = (!this._globalUi.Top.AllowNavigationAwayByStaminaAndEnergyPopups);
        // Reset to active on each ready-to-show; UpdateTimer just below makes it passive again if
        // stamina is already at max.
        this.Elements.RefillButton.passive = false;
        this._timerUpdating = true;
        // Draws the timer once right away so the label is filled before the first one-second tick.
        this.UpdateTimer();
        this._coroutineCreator.StartCoroutine(IncrementTimer());
    }

    public override bool UIC_Show(UIC_Callback callback)
    {
        this._globalUi.Top.SetStaminaSelected(true);
        int currencyOnHand = this._domain.Player.CurrencyOnHand(1);
        int staminaRefreshCost = this._domain.Player.StaminaRefreshCost;
        // Example: 50 on hand against a cost of 30 gives true, so the button refills; 20 on hand
        // gives false, so the same button opens the gem store instead.
        bool flag = currencyOnHand >= staminaRefreshCost;
        this.Elements.QuestionLabel.label.text = this._localizationManager.Localize((!flag) ? "REFRESH_MORE_GEMS_STAMINA" : "REFRESH_STAMINA_PROMPT");
        this.Elements.RefillButton.label.text = this._localizationManager.Localize((!flag) ? "REFRESH_BUY_GEMS" : "REFRESH_REFILL");
        if(flag == true)
        {
            this.Elements.RefillButton.clickUpCallback = this.DoRefreshStaminaRpcCall;
        }
        else
        {
            this.Elements.RefillButton.clickUpCallback = this.OnOpenCurrencyStore;
        }
        this.Elements.CostLabelElement.label.text = staminaRefreshCost.ToString();
        // Read before forcing visibility so the close paths can put the top bar back the way it
        // was.
        this._premiumCurrencyWasShown = this._globalUi.Top.PremiumCurrencyVisible;
        if (!this._premiumCurrencyWasShown)
        {
            this._globalUi.Top.PremiumCurrencyVisible = true;
        }
        return base.UIC_Show(callback);
    }

    public override bool UIC_Hide(UIC_Callback callback)
    {
        _timerUpdating = false;
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        this._globalUi.Top.SetStaminaSelected(false);
        return base.UIC_Hide(callback);
    }

    public override void UIC_OnScrimClicked()
    {
        OnClose();
    }

    private IEnumerator IncrementTimer()
    {
        yield return new WaitForSeconds(1);
        // Each tick schedules the next one before redrawing, so only one coroutine is pending at a
        // time until _timerUpdating turns false.
        if(_timerUpdating == true)
        {
            this._coroutineCreator.StartCoroutine(IncrementTimer());
            UpdateTimer();
        }
    }
    
    private void UpdateTimer()
    {
        bool isStaminaFull = this._domain.Player.Stamina >= this._domain.Player.StaminaMax;
        if( isStaminaFull == true )
        {
            this.Elements.RefillButton.passive = true;
            this.Elements.TimerLabel.label.text = "00:00:00";
            _timerUpdating = false;
        }
        else
        {
            // The remaining seconds are rounded to whole seconds, turned into ticks and formatted
            // as a time of day. For example, 64.6 s rounds to 65, which shows as 00:01:05.
            long ticksUntilReady = (Mathf.RoundToInt(this._staminaUpdater.SecondsUntilNextRefill()) * TimeSpan.TicksPerSecond);
            this.Elements.TimerLabel.label.text = new DateTime(ticksUntilReady).ToString("HH:mm:ss");
        }
    }

    private void OnQuest(iGUIElement element = null)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();
        Hashtable payload = new Hashtable();
        payload.Add("initMainScreenPopup", "SHOW_PVE_HUB_KEY");
        this._stateController.EnterState<MainScreenState>(payload, BusyOverlay.BusyOverlayMode.rotatingTips, 0, "CLICKCATCHER_WAIT");
    }
    
    private void OnOpenCurrencyStore(iGUIElement element = null)
    {
        Hashtable _transitionInfo = new Hashtable();
        _transitionInfo.Add("OpenTabKey", "GEMS");
        UIC.ShowView<StoreTabsPopupView>(_transitionInfo);
    }
    
    private void OnClose(iGUIElement element = null)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        if(!_premiumCurrencyWasShown)
            this._globalUi.Top.PremiumCurrencyVisible = false;
        
        Destroy();
    }

    private void DoRefreshStaminaRpcCall(iGUIElement element = null)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();
        
        this._refreshStaminaService.Call(new ServiceActions
        {
            Succeeded = this.OnRefreshStaminaRPCSucceeded,
            Failed = this.OnRefreshStaminaRPCFailed
        });
        
        if (!this._premiumCurrencyWasShown)
        {
            this._globalUi.Top.PremiumCurrencyVisible = false;
        }
        // Only hidden, not destroyed, so the failure callback can show the same popup again.
        Hide();
    }
    
    /// <summary>
    /// The popup is destroyed only after the service reports the refill succeeded.
    /// </summary>
    private void OnRefreshStaminaRPCSucceeded()
    {
        AudioPoolSystem.Instance.PlayStaminaRefreshSound();
        Destroy();
    }
    
    private void OnRefreshStaminaRPCFailed(string s)
    {
        LogExtensions.Log(this, "BuyStaminaPopupView RefreshStamina OnFailed", null);
        // Shows the hidden popup again so the player can retry or close it.
        Show();
    }
}
