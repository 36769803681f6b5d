/*
 * Fills one news feed row from an interstitial message, choosing the title, subtitle, timer,
 * action button and click handlers by message type and by the event time category. SetData is the
 * only entry point: it stores the message, transition info and parent callback, validates the
 * message, and then runs the title, subtitle and button setup in order. Later steps can overwrite
 * what earlier ones wrote; the claim branch and the missing-pack branch both replace the title
 * text. Loaded textures are added to the shared _textureHandles list, and claim items also cache
 * the button, its label and the acquired image for the claim animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Contains methods to update the UI visibility and content of a news feed item.
/// iGUI does not currently allow prefabs to extend from one another, so we pass in the individual
/// UI elements instead, which the caller has linked and broken out into public members.
/// Because/if this is a prefab and not a scene asset, all of the content members must be assigned
/// externally in the editor, since we can't do it here programmatically.
/// </summary>
public class NewsFeedItemSmartElements : NewsFeedBaseSmartElements
{
	public const string NEWS_FEED_SMART_PREFAB = "ui.NewsFeedItemSmart";

	/// <summary>
	/// Localization keys for the gem promo button and for the words added after the title in the
	/// not-started and expired states.
	/// </summary>
	private const string BUTTON_GO_LOC_KEY = "INTERSTITIAL_BUTTON_GO";
	private const string TITLE_NEXT_LOC_KEY = "NEWSFEED_TITLE_DESCRIPTOR_NEXT";
	private const string TITLE_EXPIRED_LOC_KEY = "NEWSFEED_TITLE_DESCRIPTOR_EXPIRED";

	private const string BUTTON_CLAIM_LOC_KEY = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";

	/// <summary>
	/// Title layouts: a localized title followed by a descriptor word, or followed by a time string
	/// in parentheses, such as "Title (time)".
	/// </summary>
	private const string TITLE_WITH_WORD_FORMAT = "{0} {1}";
	private const string TITLE_WITH_TIME_FORMAT = "{0} ({1})";

	[HideInInspector]
	public iGUI.iGUIContainer		NewsFeed_Container = null;
	[HideInInspector]
	public iGUI.iGUIButton			NewsFeed_BackgroundButton = null;
	[HideInInspector]
	public iGUI.iGUILabel			NewsFeed_Title = null;
	[HideInInspector]
	public iGUI.iGUILabel			NewsFeed_SubTitle = null;
	[HideInInspector]
	public iGUI.iGUIImage			NewsFeed_Icon = null;

	[HideInInspector]
	public iGUI.iGUIContainer		NewsFeed_ButtonContainer = null;
	[HideInInspector]
	public iGUI.iGUIButton			NewsFeed_Button = null;
	[HideInInspector]
	public iGUI.iGUIImage			NewsFeed_CurrencyIcon = null;
	[HideInInspector]
	public iGUI.iGUILabel			NewsFeed_ButtonLabel = null;
	[HideInInspector]
	public iGUI.iGUILabel			NewsFeed_ButtonPriceLabel = null;

	[HideInInspector]
	public iGUI.iGUIContainer		NewsFeed_TimerContainer = null;
	[HideInInspector]
	public iGUI.iGUILabel			NewsFeed_TimerLabel = null;
	[HideInInspector]
	public iGUI.iGUILabel			NewsFeed_MaxPurchasedLabel = null;
	[HideInInspector]
	public iGUI.iGUIImage			NewsFeed_ItemAquiredImage = null;

	/// <summary>
	/// Set only by a failed icon load. Because the field is private and nothing here sets it back
	/// to false, once it is set it stays set for the object's lifetime.
	/// </summary>
	private bool					_textureLoadError = false;

	/// <summary>
	/// Vertical offsets for the claim animation: the particle starts at y 1.99 and travels to y
	/// -1.99, with x fixed at 1.
	/// </summary>
	private readonly float			ITEM_AWARDED_START_OFFSET = 1.99f;
	private readonly float			ITEM_AWARDED_DESTINATION_OFFSET = -1.99f;

	/// <summary>
	/// The message must be stored in _interstitial before IsValid runs, because IsValid reads the
	/// type from that field. An invalid message leaves every element as it was and only the three
	/// references updated.
	/// </summary>
	public void SetData(InterstitialMessageDO interstitial, Hashtable transitionInfo, Action clickCallback)
	{
		_interstitial = interstitial;
		_transitionInfo = transitionInfo;
		_clickParentCallback = clickCallback;

		if (IsValid(interstitial))
		{
			// The category must be computed before the title, subtitle and timer steps, because
			// all three branch on it.
			_eventTimeCategory = DetermineEventTimeCategory();

			// SetupTimerButtonAndCallback enables this label again only for a pack the player can
			// no longer buy.
			NewsFeed_MaxPurchasedLabel.setEnabled(false);
			SetTitle();
			SetSubtitle();
			SetupTimerButtonAndCallback();

			// Parse the icon
			if (_interstitial.GetInterstitialType() != InterstitialMessageDO.InterstitialTypesEnum.CLAIM &&
				_interstitial.GetInterstitialType() != InterstitialMessageDO.InterstitialTypesEnum.VIP)
			{
				// Claim and VIP items load their icons in the claim branch instead, so no
				// SummaryThumb is requested for them.
				ResourceCache.Instance.GetResource(_interstitial.SummaryThumb, LoadIconSuccess, null, LoadIconFailure);
			}

			// Refresh the container so that any text changes will be reflected in the size of the background
			NewsFeed_Container.refreshRect();
		}
	}

	/// <summary>
	/// Keeps the handle in _textureHandles along with the texture it supplied.
	/// </summary>
	private void LoadIconSuccess(ResourceHandle handle, List<object> payload)
	{
		NewsFeed_Icon.image = (Texture2D)handle.Get();
		_textureHandles.Add(handle);
	}

	/// <summary>
	/// Logs the failing thumb and message id, then sets the flag that SetTitle checks.
	/// </summary>
	private void LoadIconFailure(ResourceError error, List<object> payload)
	{
		LogExtensions.LogError(this, "Failed to load icon texture: " + _interstitial.SummaryThumb + " for interstitial message: " + _interstitial.Id);
		TextureLoadError();
	}

	private void TextureLoadError()
	{
		_textureLoadError = true;
	}

	/// <summary>
	/// Returns false when there is no title key, or when there is no summary thumb for any type
	/// other than claim or VIP. A featured message still passes and only logs a warning.
	/// </summary>
	private bool IsValid(InterstitialMessageDO interstitial)
	{
		if (string.IsNullOrEmpty(interstitial.TitleKey))
		{
			LogExtensions.LogError(this, "Missing TitleKey.  Aborting item init.");
			return false;
		}

		if (interstitial.Featured)
		{
			LogExtensions.LogWarning(this, "Featured interstitial displayed as non-featured.");
		}

		if (_interstitial.GetInterstitialType() != InterstitialMessageDO.InterstitialTypesEnum.CLAIM &&
			_interstitial.GetInterstitialType() != InterstitialMessageDO.InterstitialTypesEnum.VIP &&
			string.IsNullOrEmpty(interstitial.SummaryThumb))
		{
			LogExtensions.LogError(this, "No SummaryThumb provided for interstitial icon.  Aborting item init.");
			return false;
		}

		return true;
	}

	private void SetTitle()
	{
		// show title
		NewsFeed_Title.setEnabled(true);

		// Handle Active and Expired labels 
		string message;
		// Expired and not-started messages get the localized title followed by a descriptor word,
		// using TITLE_WITH_WORD_FORMAT.
		if (_eventTimeCategory == EventTimeCategory.Expired)
		{
			message = string.Format( TITLE_WITH_WORD_FORMAT,
				LocalizationManager.Instance.LocalizeAndFormat(_interstitial.TitleKey),
					LocalizationManager.Instance.Localize(TITLE_EXPIRED_LOC_KEY));
		}
		else if (_eventTimeCategory == EventTimeCategory.NotStartedYet)
		{
			message = string.Format( TITLE_WITH_WORD_FORMAT,
				LocalizationManager.Instance.LocalizeAndFormat(_interstitial.TitleKey),
					LocalizationManager.Instance.Localize(TITLE_NEXT_LOC_KEY));
		}
		else
		{

			// Handle Currently Active labels
			if (_interstitial.ExpireTime != 0 &&
				(_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE ||
				(_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT)))
			{
				// The absolute difference means a past or future expiry both give a positive span.
				// For example, a server time of 1000 and an expiry of 4600 give 3600.
				long timeUntilEvent = System.Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - _interstitial.ExpireTime);
				// A King of the Hill timer string is used only when the message is an active PvP
				// event and the game's current active event is of that type.
				if(_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT 
					&& _interstitial.Active 
					&& _domain.GameEvents.CurrentActiveEvent != null 
					&& _domain.GameEvents.CurrentActiveEvent.GameEventType == GameEventDO.GameType.KING_OF_THE_HILL)
					{
						message = string.Format(TITLE_WITH_TIME_FORMAT,
							LocalizationManager.Instance.LocalizeAndFormat(_interstitial.TitleKey),
								TimeUtil.SetupKingOfTheHillTimerString(timeUntilEvent));
					}
				else
					{
						message = string.Format(TITLE_WITH_TIME_FORMAT,
							LocalizationManager.Instance.LocalizeAndFormat(_interstitial.TitleKey),
								TimeUtil.ShortTimeString(timeUntilEvent));
					}
			}
			else
			{
				message = SplitAndLocalize(_interstitial.TitleKey);
			}
		}

		// In debug builds a failed icon load replaces the title with an error notice; release
		// builds always show the message.
		if (_textureLoadError && Debug.isDebugBuild)
		{
			NewsFeed_Title.label.text = "ERROR: Couldn't load summary_thumb";
		}
		else
		{
			NewsFeed_Title.label.text = message;
		}
	}

	private void SetSubtitle()
	{
		// The subtitle is shown only when a summary key exists.
		if (!string.IsNullOrEmpty(_interstitial.SummaryKey) )
		{
			NewsFeed_SubTitle.setEnabled(true);
			NewsFeed_SubTitle.label.text = SplitAndLocalize(_interstitial.SummaryKey);
		}
		else
		{	
			// Turn off the subtitle if one isn't being set
			NewsFeed_SubTitle.setEnabled(false);
		}

		// Overrides
		// Handle Active and Expired labels 
		if (_eventTimeCategory == EventTimeCategory.Expired)
		{
			NewsFeed_SubTitle.label.text = LocalizationManager.Instance.Localize("ALLY_EXPIRED");
		}
		else if (_eventTimeCategory == EventTimeCategory.NotStartedYet)
		{
			NewsFeed_SubTitle.setEnabled(false);
		}
	}

	/// <summary>
	/// Passing false hides the timer. A currently active message with a StartTime of 0 also hides
	/// it, since there is no start to count from.
	/// </summary>
	private void TryDisplayTimer(bool tryToEnable = true)
	{
		bool activeWithNoDate = ((_eventTimeCategory == EventTimeCategory.CurrentlyActive) && (_interstitial.StartTime == 0));

		if (tryToEnable && !activeWithNoDate)
		{
			NewsFeed_TimerContainer.setEnabled(true);

			if (_eventTimeCategory == EventTimeCategory.Expired)
			{
				// Expired messages show how long ago ExpireTime passed. Not-started and active
				// messages measure from StartTime instead, as a time until start or a time since
				// start.
				long timeRemainingUntilEvent = System.Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - _interstitial.ExpireTime);

				NewsFeed_TimerLabel.label.text = TimeUtil.RelativeTimeStringPastTenseMediumFormat(timeRemainingUntilEvent);
			}
			else if (_eventTimeCategory == EventTimeCategory.NotStartedYet)
			{
				long timeRemainingUntilEvent = System.Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - _interstitial.StartTime);

				NewsFeed_TimerLabel.label.text = TimeUtil.RelativeTimeStringFutureTenseShortFormatDayHourMinute(timeRemainingUntilEvent);
			}
			else if (_eventTimeCategory == EventTimeCategory.CurrentlyActive)
			{
				long timeRemainingUntilEvent = System.Math.Abs(_domain.DeviceInfo.ServerAdjustedCurrentTime - _interstitial.StartTime);

				if(_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT 
					&& _domain.GameEvents.CurrentActiveEvent != null
					&& _domain.GameEvents.CurrentActiveEvent.GameEventType == GameEventDO.GameType.KING_OF_THE_HILL)
				{	
					NewsFeed_TimerLabel.label.text = TimeUtil.SetupKingOfTheHillTimerString(timeRemainingUntilEvent);
				}
				else
				{
					NewsFeed_TimerLabel.label.text = TimeUtil.RelativeTimeStringPastTenseMediumFormat(timeRemainingUntilEvent);
				}
			}
			else
			{
				// Only reached for a category value other than the three handled above.
				LogExtensions.LogWarning(this, "Undefined EventTimeCategory with interstitial ID: " + _interstitial.PackID);
			}
		}
		else
		{
			NewsFeed_TimerContainer.setEnabled(false);
		}
	}

	/// <summary>
	/// Starts with the button hidden, then each type branch enables what it needs and assigns the
	/// click handlers. Types not listed here log an error, hide the timer and get no handlers.
	/// </summary>
	private void SetupTimerButtonAndCallback()
	{
		// hide button by default
		NewsFeed_ButtonContainer.setEnabled(false);

		// show the timer by default
		if ( _interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PACK_PROMO || 
			_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.RUNE_PROMO)
		{
			// start is not yet active
			if(_eventTimeCategory != EventTimeCategory.CurrentlyActive)
			{
				// A pack or rune promo that is not yet active shows only its timer, while the
				// background still opens the pack.
				TryDisplayTimer();
				NewsFeed_BackgroundButton.clickCallback = OnPack;
			}
			else
			{
				TryDisplayTimer(false);
				NewsFeed_BackgroundButton.clickCallback = OnPack;

				// setup button and pack
				StoreItemDO storeItem = null;
				bool validStoreItem = true;
				// The null check on PackID short-circuits, so the lookup runs only with a real id.
				// The button is visible only when the store has a matching item.
				validStoreItem = (_interstitial.PackID != null) && _domain.Store.StoreItems.TryGetValue(_interstitial.PackID, out storeItem);
				NewsFeed_ButtonContainer.setEnabled(validStoreItem);
				// The pack id is stored even when no store item matches.
				_packId = _interstitial.PackID;

				if (validStoreItem)
				{
					NewsFeed_Button.clickCallback = OnPurchaseButton;

					// The background button handles opening the pack
					if (!CanPurchasePack(storeItem))
					{
						NewsFeed_MaxPurchasedLabel.setEnabled(true);
						NewsFeed_MaxPurchasedLabel.label.text = LocalizationManager.Instance.Localize( "NEWSFEED_MAX_PURCHASES_MADE" );

						NewsFeed_ButtonContainer.setEnabled(false);
					}
					else
					{
						string storeTexture;
						// Fills the price, label and currency icon from the store item, and
						// outputs the name of a currency texture to load.
						UIUtils.SetupStoreButton(NewsFeed_ButtonPriceLabel,
												NewsFeed_ButtonLabel,
												NewsFeed_CurrencyIcon,
												storeItem,
												out storeTexture);
							
						if(!string.IsNullOrEmpty(storeTexture))
						{
							ResourceCacheUtil.LoadTextureIntoIGUIImage(storeTexture, NewsFeed_CurrencyIcon, _textureHandles );
						}
					}
				}
				else
				{
					// could not match StoreItem by PackId so just turn off button and edit Title and Log
					NewsFeed_ButtonContainer.setEnabled(false);
					LogExtensions.LogError(this, "Couldn't find pack with ID: " + _interstitial.PackID + " for interstitial: " + _interstitial.Id + " with type:" + _interstitial.GetInterstitialType());
					if (Debug.isDebugBuild)
					{
						// This overwrites the title that SetTitle already set, but only in debug
						// builds.
						NewsFeed_Title.label.text = "ERROR: pack not found";
					}
				}
			}
		}
		else if (_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CLAIM ||
				_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.VIP)
		{

			// start is not yet active, hide everything except the timer
			if(_eventTimeCategory != EventTimeCategory.CurrentlyActive)
			{
				// A claim or VIP item that is not active shows only the timer. The button stays
				// hidden from the first step of this method.
				TryDisplayTimer();
				return;
			}

			NewsFeed_ButtonContainer.setEnabled(true);
			NewsFeed_ButtonLabel.setEnabled(true);
			NewsFeed_TimerContainer.setEnabled(false);

			// for claim items just get decription from claim item, the rest displays
			NewsFeed_ButtonPriceLabel.setEnabled(false);
			NewsFeed_CurrencyIcon.setEnabled(false);
			// Every claim path below reads _claimDO, so it is set before them.
			_claimDO = _interstitial.ClaimItem;

			// clear layers
			NewsFeed_Icon.SetLayer(0, null);
			NewsFeed_ItemAquiredImage.SetLayer(0, null);
			if( _claimDO.ItemType == ItemDO.ItemVaultType.DEMON_NEWS_FEED ||
				_claimDO.ItemType == ItemDO.ItemVaultType.SUMMONER_NEWS_FEED)
			{
				// load demon or summoner image
				ResourceCacheUtil.LoadTextureIntoIGUIImage(_interstitial.TextureKeys[0], NewsFeed_Icon, _textureHandles);
				ResourceCacheUtil.LoadTextureIntoIGUIImage(_interstitial.TextureKeys[0], NewsFeed_ItemAquiredImage, _textureHandles);
			}
			else if ( _claimDO.ItemType == ItemDO.ItemVaultType.GEAR_NEWS_FEED)
			{
				// The gear definition is used without a null check, so the claim's Param must name
				// an existing gear. Its rarity frame goes on layer 0 of both images.
				GearDefinitionDO gearDefinition = _domain.GearDefinitions.GetGearDefinition(_interstitial.ClaimItem.Param);
				ResourceCacheUtil.LoadTextureIntoIGUIImage(gearDefinition.Icon, NewsFeed_Icon, _textureHandles);
				ResourceCacheUtil.LoadTextureIntoIGUIImage(gearDefinition.Icon, NewsFeed_ItemAquiredImage, _textureHandles);

				// add the background frame
				string rarityFrame = RarityUtils.GetGearRarityFrame(gearDefinition.Rarity);
				ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(rarityFrame, NewsFeed_Icon, 0, _textureHandles);
				ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(rarityFrame, NewsFeed_ItemAquiredImage, 0, _textureHandles);
			}
			else
			{
				// load currency texture
				LoadClaimItemTexture(NewsFeed_Icon, false);
			}

			// The claim branch replaces the title and subtitle that SetTitle and SetSubtitle
			// wrote, and takes the subtitle from SubtitleKey rather than SummaryKey.
			NewsFeed_ButtonLabel.label.text = LocalizationManager.Instance.Localize( _claimDO.Claimed ? 
				BUTTON_CLAIMED_LOC_KEY : BUTTON_CLAIM_LOC_KEY );
			NewsFeed_SubTitle.label.text = SplitAndLocalize(_interstitial.SubtitleKey);
			NewsFeed_Title.label.text = SplitAndLocalize(_interstitial.TitleKey);

			// An item already claimed gets a passive button with the claimed label, which shows
			// its state but does not act as a claim.
			NewsFeed_Button.passive = _claimDO.Claimed;
			NewsFeed_Button.clickCallback = ClaimItem;

			// cache off data for animations
			_buttonToGreyOnClick = NewsFeed_Button;
			_buttonToGreyLabel = NewsFeed_ButtonLabel;
			_itemAquiredImage = NewsFeed_ItemAquiredImage;

			SetItemTint(_claimDO.ItemType, NewsFeed_Icon);
			SetItemTint(_claimDO.ItemType, NewsFeed_ItemAquiredImage);

		}
		else if (_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.GEM_PROMO)
		{
			// A gem promo that is not active shows its timer, and its background opens a pack. An
			// active one shows a Go button that opens the gem store, with no price or currency
			// icon.
			if(_eventTimeCategory != EventTimeCategory.CurrentlyActive)
			{
				TryDisplayTimer();
				NewsFeed_BackgroundButton.clickCallback = OnPack;
				return;
			}
			else
			{
				TryDisplayTimer(false);
				NewsFeed_ButtonContainer.setEnabled(true);
				NewsFeed_ButtonPriceLabel.setEnabled(false);
				NewsFeed_ButtonLabel.setEnabled(true);
				NewsFeed_CurrencyIcon.setEnabled(false);

				NewsFeed_ButtonLabel.label.text = LocalizationManager.Instance.Localize( BUTTON_GO_LOC_KEY );
				NewsFeed_Button.clickCallback = OpenStoreGems;
			}
		}
		else if (	_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT || 
					_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT_V2)
		{
			// Announcements, challenges and PvP events all show the timer and only wire the
			// background button, each to its own handler.
			TryDisplayTimer();
			NewsFeed_BackgroundButton.clickCallback = OnAnnouncement;
		}
		else if (_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE)
		{
			TryDisplayTimer();
			NewsFeed_BackgroundButton.clickCallback = OnChallenge;
		}
		else if (_interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT) 
		{
			TryDisplayTimer();
			NewsFeed_BackgroundButton.clickCallback = OnPvpEvent;
		}
		else
		{
			TryDisplayTimer(false);
			LogExtensions.LogError(this, "Unknown newsfeed type: " + _interstitial.GetInterstitialType());
		}
	}

	/// <summary>
	/// Plays the awarded particle effect on the acquired image alone, between the two offset
	/// fields.
	/// </summary>
	protected override void PlayGenericAquiredAnim(int itemType)
	{
		ParticleManager pm		= GlobalUi.Instance.ParticleManager;
		string particleName		= "ItemAwardedOnButtonPress";
		Vector2 startOffset 	= new Vector2(1f, ITEM_AWARDED_START_OFFSET);
		Vector2 destOffset		= new Vector2(1f, ITEM_AWARDED_DESTINATION_OFFSET);
		List<iGUIImage> images	= new List<iGUIImage>();

		images.Add(NewsFeed_ItemAquiredImage);

		pm.ParameterizedAnimation(particleName, startOffset, destOffset, images);
	}

	/// <summary>
	/// Loads the currency icon for the claim type into both the row icon and the acquired image.
	/// Each tint is applied in the load callback, so it lands on the texture once it arrives.
	/// </summary>
	protected override void LoadClaimItemTexture(iGUI.iGUIImage guiImageHandle, bool smallTexture = true)
	{		
		string texture = CurrencyEnumHelper.GetIconFromInventoryId(_claimDO.ItemType, smallTexture);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(texture, NewsFeed_Icon, _textureHandles, 
			() => 
			{
				SetItemTint(_claimDO.ItemType, NewsFeed_Icon);
			});
		ResourceCacheUtil.LoadTextureIntoIGUIImage(texture, NewsFeed_ItemAquiredImage, _textureHandles, 
			() => 
			{
				SetItemTint(_claimDO.ItemType, NewsFeed_ItemAquiredImage);
			});
	}
}
