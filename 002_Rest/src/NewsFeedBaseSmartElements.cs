/*
 * Base for news-feed entries. It handles taps that open an interstitial or the gem store, and
 * claims of free items. The tap handlers share one static flag, so after the first tap no entry
 * answers another until some instance runs Initialize again. A claim first checks the player's
 * caps in CanClaimItem. It then shows the news-feed view's blocking overlay and calls the claim
 * service, whose success path greys the button, marks the item claimed, refreshes badges and plays
 * an acquire animation. Subclasses supply the interstitial, the claim data, the button fields and
 * the animation and texture methods.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using iGUI;
using Action = System.Action;
using Hashtable = System.Collections.Hashtable;
using System.Linq;
using System;

public abstract class NewsFeedBaseSmartElements : Elements, ILoggable
{
	protected List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	/// <summary>
	/// Optional, run by InformParentOfClick before any view is opened.
	/// </summary>
	protected Action _clickParentCallback;
	protected Hashtable _transitionInfo;
	protected InterstitialMessageDO _interstitial;
	protected ClaimDO _claimDO;
	/// <summary>
	/// This label and _buttonToGreyOnClick must both be set for a successful claim to grey the
	/// button, mark the item claimed and play any animation.
	/// </summary>
	protected iGUILabel _buttonToGreyLabel;
	protected iGUIButton _buttonToGreyOnClick;
	protected iGUIImage _itemAquiredImage;
	protected readonly string ENERGY_FULL_TITLE = "ENERGY_FULL_TITLE";
	protected readonly string ENERGY_FULL_MESSAGE = "ENERGY_FULL_MESSAGE";
	protected readonly string STAMINA_FULL_TITLE = "STAMINA_FULL_TITLE";
	protected readonly string STAMINA_FULL_MESSAGE = "STAMINA_FULL_MESSAGE";
	protected readonly string FAILED_TO_CLAIM_TITLE = "FAILED_TO_CLAIM_TITLE";
	protected readonly string FAILED_TO_CLAIM_BODY = "FAILED_TO_CLAIM_BODY";
	protected readonly string BUTTON_CLAIMED_LOC_KEY = "BUTTON_CLAIMED_LOC_KEY";
	protected readonly string POTIONS_FULL_TITLE = "POTIONS_FULL_TITLE";
	protected readonly string POTIONS_FULL_MESSAGE = "POTIONS_FULL_MESSAGE";
	protected readonly string KEYS_FULL_TITLE = "KEYS_FULL_TITLE";
	protected readonly string KEYS_FULL_MESSAGE = "KEYS_FULL_MESSAGE";
	/// <summary>
	/// Each use of _claimService, _messageManager and _consumeScreenHelper below falls back to the
	/// Injector when injection has not filled the field.
	/// </summary>
	protected string _packId = string.Empty;

    [Inject]
	protected NewsFeedTelemetryHelper	_telemetryHelper;
    [Inject]
    private ClaimService _claimService;
    [Inject]
    private MessageManager _messageManager;
    [Inject]
    private ConsumeScreenHelper _consumeScreenHelper;

	protected enum EventTimeCategory
	{
		NotStartedYet,
		CurrentlyActive,
		Expired
	}
	protected EventTimeCategory _eventTimeCategory;
	/// <summary>
	/// Static, so one entry's tap blocks taps on every entry until some instance runs Initialize
	/// again.
	/// </summary>
	protected static bool newsFeedItemShowing;

	public override void Initialize(Action initializedCallback)
	{
		// Fills the [Inject] fields and clears the shared tap flag before signalling the caller.
		this.Inject();
		newsFeedItemShowing = false;
		initializedCallback();
	}

	private void ShowInterstitial()
	{
		_telemetryHelper.SendNewsFeedItemTappedTelemetry(_interstitial.Id);
		AudioPoolSystem.Instance.PlayUIButtonClick();
		InformParentOfClick();
		// The flags tell the interstitial to reopen the news feed on close and whether the event
		// has expired or not yet begun.
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add("SHOW_NEWSFEED_ON_CLOSE", true);
		if (_eventTimeCategory == EventTimeCategory.Expired)
		{
			transitionInfo.Add("INTERSTITIAL_EXPIRED", true);
		}
		else if (_eventTimeCategory == EventTimeCategory.NotStartedYet)
		{
			transitionInfo.Add("INTERSTITIAL_NOT_STARTED_YET", true);
		}
		InterstitialManager.Instance.ShowInterstitial(_interstitial.Id, transitionInfo);
	}
	protected void OnPurchaseButton(iGUIElement element)
	{
		if (newsFeedItemShowing)
		{
			return;
		}
		newsFeedItemShowing = true;
		ShowInterstitial();
	}
	protected void OnGemPromo(iGUIElement element)
	{
		if (newsFeedItemShowing)
		{
			return;
		}
		// Unlike the other tap handlers, an expired gem promo is refused with an error sound and
		// leaves the shared flag unset.
		if (_eventTimeCategory == EventTimeCategory.Expired)
		{
			AudioPoolSystem.Instance.PlayUIErrorSound();
			this.Log("User selected event that was expired: " + _interstitial.Id);
			return;
		}
		newsFeedItemShowing = true;
		OpenStoreGems(element);
	}
	protected void OnAnnouncement(iGUIElement element)
	{
		if (newsFeedItemShowing)
		{
			return;
		}
		newsFeedItemShowing = true;
		ShowInterstitial();
	}
	protected void OnPack(iGUIElement element)
	{
		if (newsFeedItemShowing)
		{
			return;
		}
		newsFeedItemShowing = true;
		ShowInterstitial();
	}
	protected void OnChallenge(iGUIElement element)
	{
		if (newsFeedItemShowing)
		{
			return;
		}
		newsFeedItemShowing = true;
		ShowInterstitial();
	}
	protected void OnPvpEvent(iGUIElement element)
	{
		if (newsFeedItemShowing)
		{
			return;
		}
		newsFeedItemShowing = true;
		ShowInterstitial();
	}
	protected void OpenStoreGems(iGUIElement element)
	{
		InformParentOfClick();
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add("OpenTabKey", "GEMS");
		UIC.ShowView<StoreTabsPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled);
	}
	protected void OpenStorePacks(iGUIElement element)
	{
		InformParentOfClick();
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add("OpenTabKey", "UNITS");
		UIC.ShowView<StoreTabsPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled);
	}
	protected void InformParentOfClick()
	{
		if (_clickParentCallback != null)
		{
			_clickParentCallback();
		}
	}
	protected bool ShouldDisplayButton()
	{
		// Only the pack, rune and gem promo types show a button.
		if (_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PACK_PROMO || 
		    _interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.RUNE_PROMO || 
		    _interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.GEM_PROMO)
		{
			return true;
		}
		return false;
	}
	protected EventTimeCategory DetermineEventTimeCategory()
	{
		// A zero start or expire time means no bound on that side. Now equal to the expire time
		// still counts as active. With start 100 and now 50 the result is NotStartedYet.
		if (_interstitial.StartTime != 0 && _domain.DeviceInfo.ServerAdjustedCurrentTime < _interstitial.StartTime)
		{
			return EventTimeCategory.NotStartedYet;
		}
		if (_interstitial.ExpireTime != 0 && _domain.DeviceInfo.ServerAdjustedCurrentTime > _interstitial.ExpireTime)
		{
			return EventTimeCategory.Expired;
		}
		return EventTimeCategory.CurrentlyActive;
	}
	protected bool CanPurchasePack(StoreItemDO pack)
	{
		int purchaseCount = _domain.Player.GetPurchaseCount(pack.Id);
		// A limit of 0 means unlimited. A limit of 3 with 3 purchases returns false.
		if (pack.PurchaseLimit == 0 || purchaseCount < pack.PurchaseLimit)
		{
			return true;
		}
		return false;
	}
	public override void Shutdown()
	{
		foreach (ResourceHandle handle in _textureHandles)
		{
			handle.Release();
		}
		base.Shutdown();
	}
	protected virtual string SplitAndLocalize(string stringWithArgs)
	{
		// The format is "KEY;arg1;arg2…". If arg1 is "1" it becomes empty text, otherwise it is
		// wrapped in VAULT_CLAIM_DAYS_TEXT. The later arguments pass through unchanged. "KEY"
		// alone formats with no arguments.
		string[] args = stringWithArgs.Split(';');
		object[] strArgs = new object[args.Length - 1];
		for (int i = 1; i < args.Length; i++)
		{
			if (i == 1)
			{
				strArgs[i - 1] = (args[i].Equals("1") ? string.Empty : LocalizationManager.Instance.LocalizeAndFormat("VAULT_CLAIM_DAYS_TEXT", args[i]));

			}
			else
			{
				strArgs[i - 1] = args[i];
			}
		}
		return LocalizationManager.Instance.LocalizeAndFormat(args[0], strArgs);
	}
	protected virtual void ClaimItem(iGUIElement element)
	{
		if (_claimDO == null)
		{
			return;
		}
		if (CanClaimItem())
		{
			// The blocking overlay shown here is hidden in OnClaimItemComplete, and again by the
			// store callback when a voucher opens the store.
			var newsFeedView = UIC.GetView<NewsFeedPopupView>(false);
			newsFeedView.ShowAsyncBlockInputBO();
			CurrencyEnum itemType = (CurrencyEnum)_claimDO.ItemType;
			// For Gold and Gems the top-bar animation is bypassed while claiming. The success path
			// turns the bypass off again.
			if (itemType == CurrencyEnum.Gold || itemType == CurrencyEnum.Gems)
			{
				GlobalUi.Instance.Top.ByPassAnimation(true);
			}
			string id = _interstitial.Id;
			if (_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.VIP)
			{
				string[] args = _interstitial.TitleKey.Split(';');
				if (args.Length >= 4)
				{
					// A VIP TitleKey of "a;b;c;d" sends the ID as Id + ";b;d". TitleKeys with
					// fewer than four parts send the plain ID.
					id = id + ";" + args[1] + ";" + args[3];
				}
			}
			(_claimService ?? Injector.Instance.Get<ClaimService>()).Call(new ServiceActions { Succeeded = OnClaimItemSuccess, Failed = OnClaimItemFailure, Completed = OnClaimItemComplete },
				new Protos.ClaimRequest { Id = id });
		}
	}
	private bool CanClaimItem()
	{
		// A defined CurrencyEnum value is checked against that currency's cap. Any other item type
		// is looked up as a key definition through Param.
		if (Enum.IsDefined(typeof(CurrencyEnum), _claimDO.ItemType))
		{
			CurrencyEnum itemType = (CurrencyEnum)_claimDO.ItemType;
			switch (itemType)
			{
			case CurrencyEnum.Energy:
			case CurrencyEnum.Energy_Max:
				// Energy and stamina are refused only when exactly at their maximum.
				if (_domain.Player.Energy == _domain.Player.EnergyMax)
				{
					(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage(LocalizationManager.Instance.Localize(ENERGY_FULL_TITLE), LocalizationManager.Instance.Localize(ENERGY_FULL_MESSAGE));
					return false;
				}
				break;
			case CurrencyEnum.Stamina:
			case CurrencyEnum.Stamina_Max:
				if (_domain.Player.Stamina == _domain.Player.StaminaMax)
				{
					(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage(LocalizationManager.Instance.Localize(STAMINA_FULL_TITLE), LocalizationManager.Instance.Localize(STAMINA_FULL_MESSAGE));
					return false;
				}
				break;
			case CurrencyEnum.Unit:
				if (_domain.Roster.PutsOverMaxRosterSizeLimit(_claimDO.Quantity))
				{
                   (_consumeScreenHelper ?? Injector.Instance.Get<ConsumeScreenHelper>()).RosterFullMessage();
					return false;
				}
				break;
			case CurrencyEnum.Revive_Potion:
				// Potions are refused once the amount on hand reaches the cap.
				if (_domain.Player.CurrencyOnHand((int)CurrencyEnum.Revive_Potion) >= _domain.NexusMapEventCollection.PotionMaxCap)
				{
					(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage(LocalizationManager.Instance.Localize(POTIONS_FULL_TITLE), LocalizationManager.Instance.Localize(POTIONS_FULL_MESSAGE));
					return false;
				}
				break;

			}
		}
		else
		{
			NexusKeyDefinitionDO keyDef = _domain.NexusKeyDefinitions.GetKeyDefinition(_claimDO.Param);
			if (keyDef != null)
			{
				// Keys are checked by the amount after the claim, e.g. max 5, holding 4, claiming
				// 2 gives 6 and is refused. A max of 0 means no limit. Currencies without a
				// matching case pass.
				if (keyDef.InventoryMax > 0 && _domain.Player.CurrencyOnHand(keyDef.InventoryId) + _claimDO.Quantity > keyDef.InventoryMax)
				{
					(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage(LocalizationManager.Instance.Localize(KEYS_FULL_TITLE), LocalizationManager.Instance.Localize(KEYS_FULL_MESSAGE));
					return false;
				}
			}
		}
		return true;
	}
	private void OnClaimItemComplete()
	{
		// Runs as the Completed callback, so the overlay is hidden after success and failure
		// alike.
		var view = UIC.GetView<NewsFeedPopupView>(false);
		view.HideAsyncBlockInputBO();
	}
	private void OnClaimItemFailure(string error_string)
	{
		(_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowErrorMessage(LocalizationManager.Instance.Localize(FAILED_TO_CLAIM_TITLE),
			LocalizationManager.Instance.Localize(FAILED_TO_CLAIM_BODY));
	}
	private void OnClaimItemSuccess()
	{
		_telemetryHelper.SendNewsFeedClaimItemTappedTelemetry(_claimDO.ItemType.ToString(), _claimDO.Param, _claimDO.Quantity.ToString());
		// The extra key and voucher telemetry look the item up by Param, while the voucher check
		// below uses ItemType.
		if (_domain.NexusKeyDefinitions.GetKeyDefinition(_claimDO.Param) != null)
		{
			_telemetryHelper.SendKeyClaimItemTappedTelemetry(_claimDO.ItemType.ToString(), _claimDO.Param, _claimDO.Quantity.ToString());
		}
		else if (_domain.PackVoucherDefinitions.GetVoucherDefinition(_claimDO.Param) != null)
		{
			_telemetryHelper.SendVoucherClaimItemTappedTelemetry(_claimDO.ItemType.ToString(), _claimDO.Param, _claimDO.Quantity.ToString());
		}
		if (_buttonToGreyOnClick != null && _buttonToGreyLabel != null)
		{
			_buttonToGreyOnClick.passive = true;
			_buttonToGreyLabel.label.text = LocalizationManager.Instance.Localize(BUTTON_CLAIMED_LOC_KEY);
			_claimDO.Claimed = true;

			//Update the main screen badges, including the new item badge count.
			MainScreenView mainScreenView = UIC.GetView<MainScreenView>();
			if (mainScreenView != null)
			{
				mainScreenView.UpdateBadges();
			}

			if (_domain.PackVoucherDefinitions.GetVoucherDefinition(_claimDO.ItemType) != null)
			{
			   // SingleOrDefault throws if more than one displayed store item matches the currency
			   // type.
			   StoreItemDO storeItem = _domain.Store.ItemsToDisplay().SingleOrDefault(item => item.Offer.CurrencyType == _claimDO.ItemType);
				if (storeItem != null)
				{
					// Opening the store replaces the acquire animation, and the overlay is hidden
					// once that view is shown.
					UIC_Callback callback = (view, result) =>
						{
							var newsFeedView = UIC.GetView<NewsFeedPopupView>(false);
							newsFeedView.HideAsyncBlockInputBO();
						};

					Hashtable transitionInfo = new Hashtable();
					transitionInfo.Add("AutoScroll_to_store_item", storeItem);
					transitionInfo.Add("Store_Item_Button_Glow", storeItem);
					UIC.ShowView<StoreTabsPopupView>(transitionInfo, true, callback, BusyOverlay.BusyOverlayMode.darkenedScreen);
				}
				else
				{
					PlayGenericAquiredAnim(_claimDO.ItemType);
				}
			}
			else if (Enum.IsDefined(typeof(CurrencyEnum), _claimDO.ItemType))
			{
				CurrencyEnum itemType = (CurrencyEnum)_claimDO.ItemType;
				Rect buttonRect = _buttonToGreyOnClick.getAbsoluteRect();
				// Coins and gems fly from the button's centre to the HUD icon. A rect at (100,40)
				// sized 80×20 starts them at (140,50).
				Vector2 absCenter = new Vector2(buttonRect.x + (buttonRect.width / 2),
					buttonRect.y + (buttonRect.height / 2));
				switch (itemType)
				{
				case CurrencyEnum.Gold:
					GlobalUi.Instance.ParticleManager.PlayCoinAnim("GlobalHUDCoinsAndGems", absCenter, GlobalUi.Instance.Top.Elements.SoftCurrencyIcon.center);
					break;
				case CurrencyEnum.Gems:
					GlobalUi.Instance.ParticleManager.PlayGemsAnim("GlobalHUDCoinsAndGems", absCenter, GlobalUi.Instance.Top.Elements.PremiumCurrencyIcon.center);
					break;
				default:
					PlayGenericAquiredAnim(_claimDO.ItemType);
					break;
				}
			}
			else
			{
				PlayGenericAquiredAnim(_claimDO.ItemType);
			}
			GlobalUi.Instance.Top.ByPassAnimation(false);
		}
	}
	protected void SetItemTint(int itemType, iGUIImage image)
	{
		// Keys take their definition's tint, and every other item is drawn untinted white.
		NexusKeyDefinitionDO keyDef = Injector.Instance.Get<Domain>().NexusKeyDefinitions.GetKeyDefinition(itemType);
		if (keyDef != null)
		{
			image.backgroundColor = keyDef.TintColor;
		}
		else
		{
			image.backgroundColor = Color.white;
		}
	}
	protected abstract void PlayGenericAquiredAnim(int itemType);
	protected abstract void LoadClaimItemTexture(iGUIImage guiImageHandle, bool smallTexture = true);
}
