/*
 * Previews a pending fortify request before it is sent. For each slot in the request it takes a
 * slot element from a pool passed in the transition data, shows the child unit in it, and adds up
 * the health and power changes along with their rarity, faction and tier parts. Confirm sends the
 * request and moves to the celebration state on success, while cancel or back returns to the
 * fortify screen with the same request. On destroy the slot elements go back to the pool, and the
 * optional exit callback gets false unless a fortify was started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class FortifyConfirmView : ScreenView
{
	public const string FORTIFY_REQUEST = "FORTIFY_REQUEST";
	public const string FORTIFY_SLOT_SMART_OBJECT_POOL = "FORTIFY_SLOT_SMART_OBJECT_POOL";
	public const string EXIT_STATE_CALLBACK = "EXIT_STATE_CALLBACK";

	[Inject] private IInjector _injector = null;
	[Inject] private IProvider<IService> _serviceProvider = null;
	[Inject] private AudioPoolSystem _audioSystem = null;

	private int _healthBonus = 0;
	private int _powerBonus = 0;
	private UnitDO _parentUnit = null;
	/// <summary>
	/// Set to true as soon as a confirm starts, before the service replies. UIC_Destroy reads it to
	/// decide whether to report an exit without fortifying.
	/// </summary>
	private bool _performedFortify;
	private Protos.FortifyUnitRequest _request = null;
	/// <summary>
	/// Slot elements taken from the pool while this view is shown. They are all released in
	/// UIC_Destroy.
	/// </summary>
	private List<FortifySlotSmartElements> _slots = new List<FortifySlotSmartElements>();
	private SmartObjectPool _fortifySlotSmartObjectPool = null;

	public FortifyConfirmView()
	{
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("FortifyConfirmPopupV");
		return base.UIC_Initialize(callback);
	}

	private FortifyConfirmPopupElements Elements
	{
		get
		{
			return _elements as FortifyConfirmPopupElements;
		}
	}

	public override bool GU_TopUIVisible()
	{
		return false;
	}

	private LocalizationManager LM
	{
		get { return _localizationManager; }
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.FortifyConfirmPopup_Title.label.text = LM.Localize("FORTIFY_CONFIRM_TITLE");
		Elements.FortifyConfirmPopup_Body.label.text = LM.Localize("FORTIFY_CONFIRM_BODY");
		Elements.FortifyConfirmPopup_ConfirmButton.label.text = LM.Localize("FORTIFY_CONFIRM_OK_BUTTON");
		Elements.FortifyConfirmPopup_CancelButton.label.text = LM.Localize("FORTIFY_CONFIRM_CANCEL_BUTTON");

		Elements.FortifyConfirmPopup_BonusHealth.label.text = LM.Localize("FORTIFY_CONFIRM_BONUS");
		Elements.FortifyConfirmPopup_BonusPower.label.text = LM.Localize("FORTIFY_CONFIRM_BONUS");

		Elements.FortifyConfirmPopup_CancelButton.clickUpCallback = BlockInput(OnCancel);
		Elements.FortifyConfirmPopup_ConfirmButton.clickUpCallback = BlockInput(OnConfirm);

		_fortifySlotSmartObjectPool = GetTransitionInfoItem(FORTIFY_SLOT_SMART_OBJECT_POOL) as SmartObjectPool;
		if (_fortifySlotSmartObjectPool == null)
		{
			this.LogError("Not able to find the slot smart object pool in the transition data");
		}

		_request = GetTransitionInfoItem(FORTIFY_REQUEST) as Protos.FortifyUnitRequest;
		if (_request == null)
		{
			this.LogError("Not able to find the request object in the transition data");
		}

		// The flag and both totals are reset here, so a view that is shown again does not keep
		// values from an earlier showing.
		_performedFortify = false;

		int rarityPower = 0;
		int factionPower = 0;
		int tierPower = 0;
		int rarityHealth = 0;
		int factionHealth = 0;
		int tierHealth = 0;

		_powerBonus = 0;
		_healthBonus = 0;

		// If the parent is not in the roster the method returns here, which leaves the breakdown
		// labels, totals and layout untouched.
		_parentUnit = _domain.Roster.GetUnitByUuid(_request.ParentUnitId);
		if (_parentUnit == null)
		{
			this.LogError("Not able to find the parent unit in the player's roster");
			return;
		}

		// A slot whose child unit is missing is skipped before an element is taken from the pool,
		// so it adds nothing to _slots or to the totals.
		foreach (Protos.FortifySlotInput slotInput in _request.Slot)
		{
			var childUnit = _domain.Roster.GetUnitByUuid(slotInput.UnitId);
			if (childUnit == null)
			{
				this.LogError("Not able to find the child unit in the player's roster for ID = " + slotInput.UnitId);
				continue;
			}

			var el = GetSmartElementFromPool();
			var fortifySlotDO = _parentUnit.FortifyTable.FindSlotAtIndex(slotInput.Index);
			el.SetSlotData(fortifySlotDO);
			el.SetChildUnit(childUnit);
			// The rarity, faction and tier parts go to health only for Health slots. Every other
			// slot type counts toward power.
			if (fortifySlotDO.Type == FortifySlotType.Health)
			{
				rarityHealth += el.CalculateUnconfirmedRarityBonusDelta();
				factionHealth += el.CalculateUnconfirmedFactionBonusDelta();
				tierHealth += el.CalculateUnconfirmedTierBonusDelta();
			}
			else
			{
				rarityPower += el.CalculateUnconfirmedRarityBonusDelta();
				factionPower += el.CalculateUnconfirmedFactionBonusDelta();
				tierPower += el.CalculateUnconfirmedTierBonusDelta();
			}
			// The totals are taken from every slot whatever its type. They are the unconfirmed
			// bonus minus the current one, so a slot at health 10 that would reach 15 adds 5 to
			// _healthBonus.
			_healthBonus += el.UnconfirmedBonusSlotHealth - el.BonusSlotHealth;
			_powerBonus += el.UnconfirmedBonusSlotPower - el.BonusSlotPower;
			_slots.Add(el);
		}

		UpdateStatBreakdown(
			Elements.FortifyConfirm_BonusContainerPower,
			rarityPower, Elements.FortifyConfirmPopup_RarityBonusPower,
			factionPower, Elements.FortifyConfirmPopup_FactionBonusPower,
			tierPower, Elements.FortifyConfirmPopup_TierBonusPower
		);
		UpdateStatBreakdown(
			Elements.FortifyConfirm_BonusContainerHealth,
			rarityHealth, Elements.FortifyConfirmPopup_RarityBonusHealth,
			factionHealth, Elements.FortifyConfirmPopup_FactionBonusHealth,
			tierHealth, Elements.FortifyConfirmPopup_TierBonusHealth
		);

		Elements.FortifyConfirmPopup_Health.label.text = FormatBonusValue(_healthBonus, false);
		Elements.FortifyConfirmPopup_Health.labelColor = FindColorForStatDelta(_healthBonus);
		Elements.FortifyConfirmPopup_Power.label.text = FormatBonusValue(_powerBonus, false);
		Elements.FortifyConfirmPopup_Power.labelColor = FindColorForStatDelta(_powerBonus);

		// The grid is laid out first, so each slot's size is final before its offset is computed
		// from its height.
		Elements.GridLayout.UpdateLayout(false);
		foreach (var e in _slots)
		{
			var offset = new Vector2(0f, -e.GetPositionAndSize().height * DEFAULT_POPUP_FADE_DURATION);
			e.SetPositionOffset(offset);
		}
	}

	/// <summary>
	/// Fills the three breakdown labels for one stat. The container is enabled only when the parts
	/// sum to more than zero, so rarity 2, faction -3 and tier 0 give -1 and the container is
	/// hidden.
	/// </summary>
	private void UpdateStatBreakdown(iGUIContainer bonusContainer,
		int rarity, iGUILabel rarityLabel,
		int faction, iGUILabel factionLabel,
		int tier, iGUILabel tierLabel)
	{
		rarityLabel.label.text = LM.LocalizeAndFormat("FORTIFY_CONFIRM_RARITY", new object[] { FormatBonusValue(rarity) });
		factionLabel.label.text = LM.LocalizeAndFormat("FORTIFY_CONFIRM_FACTION", new object[] { FormatBonusValue(faction) });
		tierLabel.label.text = LM.LocalizeAndFormat("FORTIFY_CONFIRM_TIER", new object[] { FormatBonusValue(tier) });
		bonusContainer.setEnabled(rarity + tier + faction > 0);
	}

	/// <summary>
	/// The custom format has three sections, for positive, negative and zero values: 5 becomes
	/// "+5", -3 becomes "-3" and 0 becomes "+0". With parentheses, 5 becomes "(+5)".
	/// </summary>
	private string FormatBonusValue(int val, bool useParens = true)
	{
		string ret = val.ToString("+#;-#;+0");
		if (useParens)
		{
			ret = "(" + ret + ")";
		}

		return ret;
	}

	/// <summary>
	/// The total labels turn green for a gain and red for a loss, and stay white when there is no
	/// change.
	/// </summary>
	private Color FindColorForStatDelta(int statDelta)
	{
		if (statDelta > 0)
		{
			return UIUtils.StyleBrightGreen;
		}

		if (statDelta < 0)
		{
			return UIUtils.StyleBrightRed;
		}

		return Color.white;
	}

	private void OnCancel(iGUIElement element = null)
	{
		_audioSystem.PlayUIButtonClick();

		_performedFortify = false;

		// The request goes back under the same FORTIFY_REQUEST key, so the fortify screen can
		// restore the slots the player had picked.
		StateController.Instance.EnterState<FortifyScreenState>(
			new Hashtable()
			{
				{ FORTIFY_REQUEST, _request }
			},
			BusyOverlay.BusyOverlayMode.disabled,
			0f,
			"CLICKCATCHER_WAIT"
		);
	}

	public override bool OnBackPressed()
	{
		OnCancel();
		return true;
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Each released element has its offset and click handler reset, undoing what
		// UIC_OnReadyToShow and the pool fetch set.
		foreach (var e in _slots)
		{
			ReleaseSmartElementToPool(e);
		}

		var exitStateAction = GetTransitionInfoItem(EXIT_STATE_CALLBACK) as Action<bool>;
		// The callback is optional. It runs only when no confirm was started, so after a confirm,
		// even a failed one, it is not called.
		if (exitStateAction != null && !_performedFortify)
		{
			exitStateAction.Invoke(false);
		}

		return base.UIC_Destroy(callback);
	}

	private void OnConfirm(iGUIElement element = null)
	{
		_audioSystem.PlayUIButtonClick();
		_performedFortify = true;

		var actions = new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = FortifySucceeded,
			Failed = FortifyFailed
		};
		Services.Fortify(actions, _request);
	}

	private void FortifySucceeded()
	{
		// The keys match the constants that FortifyCelebrationView reads, and the bonuses are
		// stored as boxed ints to fit its int casts.
		StateController.Instance.EnterState<FortifyCelebrationState>(
			new Hashtable()
			{
				{ FortifyCelebrationView.FORTIFY_BONUS_POWER, _powerBonus },
				{ FortifyCelebrationView.FORTIFY_BONUS_HEALTH, _healthBonus },
				{ FortifyCelebrationView.FORTIFY_PARENT_UNIT, _parentUnit },
			},
			BusyOverlay.BusyOverlayMode.disabled,
			0f,
			"CLICKCATCHER_WAIT"
		);
	}

	/// <summary>
	/// A failure is only logged. The view stays open and _performedFortify stays true.
	/// </summary>
	private void FortifyFailed(string error)
	{
		this.LogError("Fortify Failed: " + error);
	}

	/// <summary>
	/// Puts a pooled element into the slot scroll view, injects it, and clears any child unit,
	/// highlight and click handler it kept from earlier use.
	/// </summary>
	private FortifySlotSmartElements GetSmartElementFromPool()
	{
		var slotPool = SmartObjectUtil.PushListItemWithAllocatedElement<FortifySlotSmartElements>(
			Elements.FortifyConfirmPopup_SlotScrollView, _fortifySlotSmartObjectPool.GetElement(),
			-2);

		_injector.Inject(slotPool);

		slotPool.SetChildUnit(null);
		slotPool.AllowHighlight(false);
		slotPool.ToggleBonusDeltaMode(FortifySlotSmartElements.BonusDeltaMode.Bottom);
		slotPool.ClickedDown = null;

		return slotPool;
	}

	private void ReleaseSmartElementToPool(FortifySlotSmartElements elements)
	{
		elements.ClickedDown = null;
		elements.SetPositionOffset(Vector2.zero);
		_fortifySlotSmartObjectPool.CleanElement(elements.gameObject, false);
	}

	//--------------------- FTUE ---------------------
	private void OnFTUEConfirm(iGUIElement element = null)
	{
		// The tutorial path calls a service fetched by name instead of Services.Fortify. It sets
		// no Failed handler and plays no click sound.
		_performedFortify = true;

		IService service = _serviceProvider.Get("FortifyMockService");
		var actions = new ServiceActions(null, null, null, true, true, true)
		{
			Succeeded = FortifySucceeded
		};
		service.Call(actions, _request);
	}

	/// <summary>
	/// Only the confirm button is given to the tutorial highlight. Every other element type gets
	/// null.
	/// </summary>
	public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		switch (elementType)
		{
			case FtueHighlightedElements.FortifyConfirmScreen_ConfirmButton:
				return Elements.FortifyConfirmPopup_ConfirmButton;
		}

		return null;
	}

	/// <summary>
	/// Returns true for every element type, including ones that trigger no action.
	/// </summary>
	public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		switch (elementType)
		{
			case FtueHighlightedElements.FortifyConfirmScreen_ConfirmButton:
				OnFTUEConfirm();
				break;
		}

		return true;
	}
}
