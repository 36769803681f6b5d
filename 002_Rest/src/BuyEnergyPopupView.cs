/*
 * Offers the player an energy refill for gems, a route to the gem store when they can't afford it,
 * and a shortcut into PVP matchmaking. UIC_OnReadyToShow sets labels and button handlers from the
 * player's currency. It also starts a chain of one-second coroutines that counts down to the next
 * energy refill. The chain stops when the popup hides or energy reaches its maximum.
 */
using System;
using System.Collections;
using Protos;
using UnityEngine;
using iGUI;

public class BuyEnergyPopupView : PopupView
{
	[Inject]
	private GlobalUi _globalUi;
	[Inject]
	private EnergyUpdater _energyUpdater;
	private bool _timerUpdating;

	private BuyEnergyPopupElements Elements
	{
		get
		{
			return (BuyEnergyPopupElements)this._elements;
		}
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		this.SetPrefab("BuyEnergyPopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		this.Elements.CloseButton.clickUpCallback = new iGUIEventCallback(this.OnClose);
		this.Elements.BattleButton.clickUpCallback = new iGUIEventCallback(this.OnBattle);
		this.Elements.CostTitleLabel.label.text = this._localizationManager.Localize("REFRESH_COST");
		this.Elements.BattleButton.label.text = this._localizationManager.Localize("REFRESH_BATTLE");
		this.Elements.NextEnergyLabel.label.text = this._localizationManager.Localize("REFRESH_TIME_NEXT_ENERGY");
		this.Elements.RefillButton.passive = false;
		// The battle button stays inert unless the top UI allows navigating away through energy
		// and stamina popups.
		this.Elements.BattleButton.passive = !this._globalUi.Top.AllowNavigationAwayByStaminaAndEnergyPopups;
		// Compares currency 1 on hand with the refresh cost. The result picks the prompt, the
		// refill button text and that button's handler: a refresh call or the store.
		int num = this._domain.Player.CurrencyOnHand(1);
		int energyRefreshCost = this._domain.Player.EnergyRefreshCost;
		bool flag = num >= energyRefreshCost;
		this.Elements.QuestionLabel.label.text = this._localizationManager.Localize((!flag ) ? "REFRESH_MORE_GEMS_ENERGY" :
			"REFRESH_ENERGY_PROMPT");
		this.Elements.RefillButton.label.text = this._localizationManager.Localize((!flag ) ? "REFRESH_BUY_GEMS" : 
			"REFRESH_REFILL");
		if (flag)
		{
			this.Elements.RefillButton.clickUpCallback = new iGUIEventCallback(this.DoRefreshStaminaRpcCall);
		}
		else
		{
			this.Elements.RefillButton.clickUpCallback = new iGUIEventCallback(this.OnOpenCurrencyStore);
		}
		this.Elements.CostLabelElement.label.text = energyRefreshCost.ToString();
		// The flag must be set before the first UpdateTimer and coroutine, which keep running only
		// while it stays true.
		this._timerUpdating = true;
		this.UpdateTimer();
		this._coroutineCreator.StartCoroutine(this.IncrementTimer());
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// Highlights the energy indicator in the top bar while the popup is shown; UIC_Hide clears
		// the highlight.
		this._globalUi.Top.SetEnergySelected(true);
		return base.UIC_Show(callback);
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		// Clearing the flag ends the countdown chain at its next one-second tick.
		this._timerUpdating = false;
		this._globalUi.Top.SetEnergySelected(false);
		return base.UIC_Hide(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		this.OnClose(null);
	}

	public override bool OnBackPressed()
	{
		this.OnClose(null);
		return true;
	}

	private IEnumerator IncrementTimer()
	{
		// Each tick waits one second, then starts a fresh coroutine before refreshing, so a single
		// chain continues until _timerUpdating becomes false.
		yield return new WaitForSeconds(1f);
		if (this._timerUpdating)
		{
			this._coroutineCreator.StartCoroutine(this.IncrementTimer());
			this.UpdateTimer();
		}
		yield break;
	}

	private void UpdateTimer()
	{
		// At full energy the refill button goes passive, the timer shows zero and the chain stops.
		if (this._domain.Player.Energy >= this._domain.Player.EnergyMax)
		{
			this.Elements.RefillButton.passive = true;
			this.Elements.TimerLabel.label.text = "00:00:00";
			this._timerUpdating = false;
		}
		else
		{
			// Rounded seconds become ticks and are formatted as a time of day: 125.4 s rounds to
			// 125 and is shown as 00:02:05.
			long ticks = Mathf.RoundToInt(this._energyUpdater.SecondsUntilNextRefill()) * TimeSpan.TicksPerSecond;
			this.Elements.TimerLabel.label.text = new DateTime(ticks).ToString("HH:mm:ss");
		}
	}

	private void OnBattle(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		this.Hide();
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add("battleMode", BattleMode.PVP);
		// Enters PVP matchmaking behind the rotating-tips overlay, passing the wait message key.
		this._stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo, 
			BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
	}

	private void OnOpenCurrencyStore(iGUIElement element = null)
	{
		// Closes this popup first, then opens the store on its gems tab.
		this.OnClose(null);
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add("OpenTabKey", "GEMS");
		UIC.ShowView<StoreTabsPopupView>(transitionInfo, true, null, 
			BusyOverlay.BusyOverlayMode.disabled, 0f);
	}

	private void OnClose(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		this.Destroy();
	}

	private void DoRefreshStaminaRpcCall(iGUIElement element = null)
	{
		// The popup closes right after the request is sent. Success only plays a sound and logs;
		// failure only logs.
		Services.RefreshEnergy(new ServiceActions
		{
			Succeeded = new Action(this.OnRefreshStaminaRpcCallSucceeded),
			Failed = new Action<string>(this.OnRefreshStaminaRpcCallFailed)
		});
		this.OnClose(null);
	}

	private void OnRefreshStaminaRpcCallSucceeded()
	{
		AudioPoolSystem.Instance.PlayStaminaRefreshSound();
		this.Log("BuyEnergyPopupView RefreshStamina OnSucceeded", null);
	}

	private void OnRefreshStaminaRpcCallFailed(string s)
	{
		this.Log("BuyEnergyPopupView RefreshStamina OnFailed", null);
	}
}
