/*
 * Fills a featured news card from an interstitial message. It sets the title, the summary, the
 * action button and the image. The interstitial type decides which callbacks the background and
 * button get: pack purchase, claim, announcement, challenge, gem store or PvP event. Textures load
 * through the handle list kept by the base class. Claim and VIP cards also set up an item image
 * that PlayGenericAquiredAnim animates after a claim.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;

public class FeaturedNewsSmartElements : NewsFeedBaseSmartElements
{
    public const string FEATURED_NEWS_SMART_PREFAB = "ui.FeaturedNewsSmart";
    private const int IMAGE_CACHE_COUNT = 1;
	private const string ANNOUNCEMENT_BUTTON_KEY = "OPTIONS_MORE_TITLE";
	private const string CHALLENGE_BUTTON_KEY = "OPTIONS_MORE_TITLE";
    private const string GEM_PROMO_BUTTON_KEY = "INTERSTITIAL_BUTTON_GO";
    private const string PVP_EVENT_BUTTON_KEY = "INTERSTITIAL_BUTTON_GO";
	private const string BUTTON_CLAIM_LOC_KEY = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";
	/// <summary>
	/// Rich-text title with the remaining time in orange brackets after it.
	/// </summary>
	private const string TITLE_WITH_TIME_FORMAT = "{0} <color=orange>({1})</color>";

	[HideInInspector]
	public iGUIButton FeaturedNews_BackgroundButton;
	[HideInInspector]
	public iGUILabel FeaturedNews_MessageTitle;
	[HideInInspector]
	public iGUILabel FeaturedNews_MessageLabel;
	[HideInInspector]
	public iGUIContainer FeaturedNews_ButtonContainer;
	[HideInInspector]
	public iGUIButton FeaturedNews_Button;
	[HideInInspector]
	public iGUIImage FeaturedNews_CurrencyIcon;
	[HideInInspector]
	public iGUILabel FeaturedNews_ButtonLabel;
	[HideInInspector]
	public iGUILabel FeaturedNews_ButtonPriceLabel;
	[HideInInspector]
	public iGUIContainer FeaturedNews_Container;
	[HideInInspector]
	public iGUIImage FeaturedNews_Image;
	[HideInInspector]
	public iGUILabel FeaturedNews_MaxPurchasedLabel; // if max purchased, grey out the button and show a label that says this.
	[HideInInspector]
	public iGUIImage FeaturedNews_ItemAquiredImage; //used for animation of claim items

	/// <summary>
	/// Vertical target offsets for the awarded-item particle animation, from the start point down
	/// to the destination.
	/// </summary>
	private readonly float ITEM_AWARDED_START_OFFSET = 1.05f;
	private readonly float ITEM_AWARDED_DESTINATION_OFFSET = 0.7f;

	public void SetData( InterstitialMessageDO interstitial, System.Collections.Hashtable transitionInfo, System.Action clickCallback )
	{
		// The fields are stored before validation, so they stay set even when an invalid
		// interstitial returns early with the card left unfilled.
		_interstitial = interstitial;
		_transitionInfo = transitionInfo;
		_clickParentCallback = clickCallback;

		if ( !IsValid( interstitial ) )
		{
			return;
		}
		_eventTimeCategory = DetermineEventTimeCategory();

		SetTitle();

		if ( !string.IsNullOrEmpty( interstitial.SummaryKey ) )
		{
			FeaturedNews_MessageLabel.setEnabled( true );
			FeaturedNews_MessageLabel.label.text = SplitAndLocalize( _interstitial.SummaryKey );
		}
		else
		{
			FeaturedNews_MessageLabel.setEnabled( false );
		}

		FeaturedNews_MaxPurchasedLabel.setEnabled( false );
		FeaturedNews_ButtonContainer.setEnabled( true );
		if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PACK_PROMO ||
			 interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.RUNE_PROMO )
		{
            FeaturedNews_BackgroundButton.clickCallback = new iGUIEventCallback(OnPack);

			StoreItemDO storeItem = null;
            // A null PackID counts as not found, and so does an ID missing from the store.
            bool packIDFound = interstitial.PackID != null && ( _domain ?? Injector.Instance.Get<Domain>() ).Store.StoreItems.TryGetValue( interstitial.PackID, out storeItem );

            FeaturedNews_ButtonContainer.enabled = packIDFound;
			_packId = interstitial.PackID;

			if ( packIDFound )
			{
				FeaturedNews_Button.clickCallback = OnPurchaseButton;
				// When the pack can no longer be bought, the price button is replaced by the
				// max-purchases label.
				if ( !CanPurchasePack( storeItem ) )
				{
					FeaturedNews_MaxPurchasedLabel.setEnabled( true );
					FeaturedNews_MaxPurchasedLabel.label.text = LocalizationManager.Instance.Localize( "NEWSFEED_MAX_PURCHASES_MADE" );
					FeaturedNews_ButtonContainer.setEnabled( false );
				}
				else
				{
					string currencyIconName;
					UIUtils.SetupStoreButton( FeaturedNews_ButtonPriceLabel, FeaturedNews_ButtonLabel, FeaturedNews_CurrencyIcon, storeItem, out currencyIconName );
					if ( !string.IsNullOrEmpty( currencyIconName ) )
					{
						ResourceCacheUtil.LoadTextureIntoIGUIImage( currencyIconName, FeaturedNews_CurrencyIcon, _textureHandles );
					}
				}
			}
			else
			{
				Debug.LogError( "SetData: Pack ID for " + interstitial.PackID + " was not found" );
				DisableButton();
			}
		}
		else if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CLAIM ||
             interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.VIP )
		{
			FeaturedNews_ButtonContainer.setEnabled( true );

			// hide currency icon and number cube for claims
			FeaturedNews_ButtonPriceLabel.setEnabled( false );
			FeaturedNews_CurrencyIcon.setEnabled( false );

			_claimDO = interstitial.ClaimItem;

			FeaturedNews_MessageLabel.label.text = SplitAndLocalize( interstitial.SubtitleKey );
			FeaturedNews_MessageTitle.label.text = SplitAndLocalize( interstitial.TitleKey );

			FeaturedNews_ButtonLabel.label.text = LocalizationManager.Instance.Localize( ( !_claimDO.Claimed ) ? BUTTON_CLAIM_LOC_KEY : BUTTON_CLAIMED_LOC_KEY );
            // The second passive assignment below replaces this one, so the button's passive state
            // ends up depending only on whether the event is currently active.
            FeaturedNews_Button.passive = _claimDO.Claimed;
			_buttonToGreyOnClick = FeaturedNews_Button;
			_buttonToGreyLabel = FeaturedNews_ButtonLabel;
			_itemAquiredImage = FeaturedNews_ItemAquiredImage;

			FeaturedNews_Button.clickCallback = ClaimItem;
			FeaturedNews_Button.passive = !( DetermineEventTimeCategory() == EventTimeCategory.CurrentlyActive );
		}
		else if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT ||
                  interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT_V2)
		{
            FeaturedNews_BackgroundButton.clickCallback = new iGUIEventCallback(OnAnnouncement);
            SetupLinkButton( OnAnnouncement, ANNOUNCEMENT_BUTTON_KEY );
		}
        else if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE )
        {
            FeaturedNews_BackgroundButton.clickCallback = new iGUIEventCallback(OnChallenge);
            SetupLinkButton( OnChallenge, CHALLENGE_BUTTON_KEY );
        }
        else if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.GEM_PROMO)
        {
            FeaturedNews_BackgroundButton.clickCallback = OpenStoreGems;
            SetupLinkButton( OnGemPromo, GEM_PROMO_BUTTON_KEY );
        }
        else if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT)
        {
            FeaturedNews_BackgroundButton.clickCallback = OnPvpEvent;
            SetupLinkButton( OnPvpEvent, PVP_EVENT_BUTTON_KEY );
        }
		else
		{
			Debug.LogError( "SetData: Unexpected featured news interstitial type " + interstitial.GetInterstitialType() );
			DisableButton();
		}

		// reset texture layers
		FeaturedNews_Image.SetLayer( 0, null );
		FeaturedNews_ItemAquiredImage.SetLayer( 0, null );

		if ( interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CLAIM ||
             interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.VIP)
		{
			FeaturedNews_Image.setEnabled( true );
			// if it is a hero or a skin, use the pre-existing texture from it
			if ( _claimDO.ItemType == (int)Currency.UNIT || _claimDO.ItemType == (int)Currency.SKELETON_KEY )
			{
				ResourceCacheUtil.LoadTextureIntoIGUIImage( interstitial.TextureKeys[ 0 ], FeaturedNews_Image, _textureHandles );
				ResourceCacheUtil.LoadTextureIntoIGUIImage( interstitial.TextureKeys[ 0 ], FeaturedNews_ItemAquiredImage, _textureHandles );
			}
			// else if it is gear, load the gear icon and a frame
			else if ( _claimDO.ItemType == (int)Currency.GEAR )
			{
				// Gear claims show the gear icon plus a rarity frame on layer 0 of both images.
				GearDefinitionDO gear = _domain.GearDefinitions.GetGearDefinition( interstitial.ClaimItem.Param );
				ResourceCacheUtil.LoadTextureIntoIGUIImage( gear.Icon, FeaturedNews_Image, _textureHandles );
				ResourceCacheUtil.LoadTextureIntoIGUIImage( gear.Icon, FeaturedNews_ItemAquiredImage, _textureHandles );
				string frame = RarityUtils.GetGearRarityFrame( gear.Rarity );
				ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer( frame, FeaturedNews_Image, 0, _textureHandles );
				ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer( frame, FeaturedNews_ItemAquiredImage, 0, _textureHandles );
			}
			//use a generic texture
			else
			{
				// Other claim types use the large currency icon, tinted by item type.
				LoadClaimItemTexture( FeaturedNews_Image, false );
			}
		}
		else if ( interstitial.TextureKeys.Count > 0 )
		{
			FeaturedNews_Image.setEnabled( true );
			ResourceCacheUtil.LoadTextureIntoIGUIImage( interstitial.TextureKeys[ 0 ], FeaturedNews_Image, _textureHandles );
			if ( interstitial.TextureKeys.Count > 1 )
			{
				Debug.LogWarning( "SetData: More than 1 image. To see other images, click on background to bring up the full interstitial." );
			}
		}
		else
		{
			Debug.LogError( "SetData: No image for featured news interstitial" );
			FeaturedNews_Image.setEnabled( false );
		}
	}

	void SetTitle()
	{
		if ( !string.IsNullOrEmpty( _interstitial.TitleKey ) )
		{
			FeaturedNews_MessageTitle.setEnabled( true );
			string titleString;
			// A time suffix is added only for challenge and PvP event cards with a nonzero expiry.
			// The absolute difference keeps the shown time positive even after expiry.
			if ( _interstitial.ExpireTime != 0 && ( _interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE || _interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT ) )
			{
				long msRemainingOnInterstitial = System.Math.Abs( _domain.DeviceInfo.ServerAdjustedCurrentTime - _interstitial.ExpireTime );
                // An active PvP card shown during a King of the Hill event uses that event's timer
                // format instead of the short time string.
                if ( _interstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT && 
                    _interstitial.Active && 
                        _domain.GameEvents.CurrentActiveEvent != null && 
                        _domain.GameEvents.CurrentActiveEvent.GameEventType == GameEventDO.GameType.KING_OF_THE_HILL)
                {
                    titleString = string.Format( TITLE_WITH_TIME_FORMAT, LocalizationManager.Instance.LocalizeAndFormat( _interstitial.TitleKey ), TimeUtil.SetupKingOfTheHillTimerString(msRemainingOnInterstitial) );
                }
                else
                {
                    titleString = string.Format( TITLE_WITH_TIME_FORMAT, LocalizationManager.Instance.LocalizeAndFormat( _interstitial.TitleKey ), TimeUtil.ShortTimeString( msRemainingOnInterstitial ) );
                }
				
			}
			else
			{
				titleString = SplitAndLocalize( _interstitial.TitleKey );
			}

			FeaturedNews_MessageTitle.label.text = titleString;
		}
		else
		{
			Debug.LogError( "SetTitle: Missing title for interstitial: " + _interstitial.Id );
			FeaturedNews_MessageTitle.setEnabled( false );
		}
	}

	/// <summary>
	/// Turns the action button into a plain text link: it sets the callback, hides the price and
	/// currency icon, and shows the localized label.
	/// </summary>
	void SetupLinkButton( iGUIEventCallback callback, string key )
	{
		FeaturedNews_Button.clickCallback = callback;

		FeaturedNews_ButtonPriceLabel.setEnabled( false );
		FeaturedNews_ButtonLabel.setEnabled( true );
		FeaturedNews_CurrencyIcon.setEnabled( false );

		FeaturedNews_ButtonLabel.label.text = LocalizationManager.Instance.Localize( key );
	}

	private void DisableButton()
	{
		FeaturedNews_Button.setEnabled( false );
		FeaturedNews_ButtonPriceLabel.setEnabled( false );
		FeaturedNews_ButtonLabel.setEnabled( false );
		FeaturedNews_CurrencyIcon.setEnabled( false );
	}

	/// <summary>
	/// A card needs both a title key and a summary thumbnail; a card that is not marked featured
	/// only logs a warning.
	/// </summary>
	private bool IsValid( InterstitialMessageDO interstitial )
	{
		if ( string.IsNullOrEmpty( interstitial.TitleKey ) )
		{
			this.LogError( "Missing TitleKey.  Aborting item init." );
			return false;
		}

		if ( !interstitial.Featured )
		{
			this.LogWarning( "Non-Featured interstitial message displayed as featured." );
		}
        
		if ( string.IsNullOrEmpty( interstitial.SummaryThumb ) )
		{
			this.LogError( "No SummaryThumb provided for interstitial icon.  Aborting item init." );
			return false;
		}
		return true;
	}

	/// <summary>
	/// Plays the item-awarded particles on the acquired-item image, moving from above the image
	/// down to it.
	/// </summary>
	protected override void PlayGenericAquiredAnim( int itemType )
	{
		ParticleManager particleManager = GlobalUi.Instance.ParticleManager;
		string particleName = "ItemAwardedOnButtonPress";
		Vector2 startingTargetOffset = new Vector2( 1, ITEM_AWARDED_START_OFFSET );
		Vector2 destinationTargetOffset = new Vector2( 1, ITEM_AWARDED_DESTINATION_OFFSET );
		List<iGUIImage> targets = new List<iGUIImage>();
		targets.Add( FeaturedNews_ItemAquiredImage );
		particleManager.ParameterizedAnimation( particleName, startingTargetOffset, destinationTargetOffset, targets );
	}

	/// <summary>
	/// Loads the item icon into both the card image and the acquired-item image, and tints each one
	/// after its own load completes.
	/// </summary>
	protected override void LoadClaimItemTexture( iGUIImage guiImageHandle, bool smallTexture = true )
	{
		string iconName = CurrencyEnumHelper.GetIconFromInventoryId( _claimDO.ItemType, smallTexture );
		ResourceCacheUtil.LoadTextureIntoIGUIImage( iconName, FeaturedNews_Image, _textureHandles, () => { SetItemTint( _claimDO.ItemType, FeaturedNews_Image ); } );
		ResourceCacheUtil.LoadTextureIntoIGUIImage( iconName, FeaturedNews_ItemAquiredImage, _textureHandles, () => { SetItemTint( _claimDO.ItemType, FeaturedNews_ItemAquiredImage ); } );
	}
}
