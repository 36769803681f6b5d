/*
 * Displays the PVE hub popup. It shows active nexus events in a horizontally scrolling strip and
 * the nexus key items the player owns. UIC_LoadState gets two smart object pools and reports ready
 * only once both exist. UIC_OnReadyToShow binds data and buttons, subscribes to updater and
 * collection events, builds the key inventory and can jump straight to one event. UIC_Destroy
 * undoes those subscriptions and returns pooled items and texture handles. Clicking an event
 * either enters the nexus screen or opens PVEHubNexusPopupView, and unlocking goes from a confirm
 * dialog to a service call that then refreshes the event and the key inventory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

using Action = System.Action;

namespace Zeus.UI
{
	public class PVEHubPopupView : PopupView
	{
		public PVEHubPopupView() : base() {}

		private const string NEXUS_EVENT_SMART          = "PVEHubNexusEventSmart";
		private const string NEXUS_UNLOCK_ITEM_SMART    = "InventoryItemIconSmart";

		/// <summary>
		/// Transition info key. When it is present, UIC_OnReadyToShow reads its value as a string
		/// event id and opens that event right away.
		/// </summary>
		public  const string SHOW_NEXUS_EVENT           = "ShowNexusEvent";

		/// <summary>
		/// GetNexusEventUnlockConfirmString picks one of these six keys from the event's run and
		/// time gating and its run count.
		/// </summary>
		private const string CONFIRM_NEXUS_UNLOCK_LOC_KEY                          = "CONFIRM_NEXUS_UNLOCK";
		private const string CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_LOC_KEY               = "CONFIRM_NEXUS_UNLOCK_TIME_LIMIT";
		private const string CONFIRM_NEXUS_UNLOCK_SINGLE_RUN_LOC_KEY               = "CONFIRM_NEXUS_UNLOCK_SINGLE_RUN";
		private const string CONFIRM_NEXUS_UNLOCK_MULT_RUNS_LOC_KEY                = "CONFIRM_NEXUS_UNLOCK_MULT_RUNS";
		private const string CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_OR_SINGLE_RUN_LOC_KEY = "CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_OR_SINGLE_RUN";
		private const string CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_OR_MULT_RUNS_LOC_KEY  = "CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_OR_MULT_RUNS";

		public  const string INSUFFICIENT_NEXUS_KEYS_LOC_KEY = "INSUFFICIENT_NEXUS_KEYS";

		/// <summary>
		/// Width of one event tile plus its left and right margins, set in OnNumberOfItemsChanged.
		/// The scroll buttons move by this amount, so they do not move at all while it is still 0.
		/// </summary>
		private float                                       _nexusEventSmartObjectWidth                     = 0f;
		private PVEHubNexusEventSmartCollection             _nexusEventCollection                           = new PVEHubNexusEventSmartCollection();
		/// <summary>
		/// Inventory icons currently taken from _unlockItemPool. ClearNexusUnlockInventoryItems
		/// hands them back and empties the list.
		/// </summary>
		private List<InventoryItemIconSmartElements>        _inventoryItemSmartElements                     = new List<InventoryItemIconSmartElements>();
		/// <summary>
		/// Texture handles filled in by InventoryItemIconSmartElements.Configure. They are released
		/// when the inventory is cleared.
		/// </summary>
		private List<ResourceHandle>        			    _loadedInventoryItemTextures                    = new List<ResourceHandle>();
		/// <summary>
		/// Shown while PVEHubNexusPopupView is being opened and hidden in that view's show
		/// callback.
		/// </summary>
		private BusyOverlay												    _asyncBlockInputBO												      = new BusyOverlay();

		[Inject] private AudioPoolSystem _audioSystem;
		[Inject] private NexusEventUpdater _nexusUpdater;
		[Inject] private UnlockNexusEventService _unlockNexusEventService;

		private PVEHubPopupElements Elements
		{
			get
			{
				return (PVEHubPopupElements)_elements;
			}
		}

		/// <summary>
		/// Both pools are assigned only inside the UIC_LoadState callbacks. Code that takes
		/// elements from them must run after loading has finished.
		/// </summary>
		private SmartObjectPool _nexusEventPool;
		private SmartObjectPool _unlockItemPool;
		/// <summary>
		/// Collects the two pool-ready signals so the load callback fires once, after both.
		/// </summary>
		private readonly Waiter _loadStateWaiter = new Waiter();

		public PVEHubNexusEventSmartCollection GetEventSmartCollection()
		{
			return _nexusEventCollection;
		}

		public override bool UIC_Initialize(UIC_Callback callback)
		{
			SetPrefab("PVEHubPopupV");

			// Gives the collection this view as its context before base initialization runs.
			_nexusEventCollection.SetContext(this);

			return base.UIC_Initialize(callback);
		}

		public override void UIC_OnReadyToShow()
		{
			// Order matters here. Updater handlers are attached before the current events are set,
			// and the key inventory needs _unlockItemPool, which UIC_LoadState has already filled.
			// The transition jump comes last, after the strip and inventory exist.
			Elements.SetData(_domain.PVEStatus);

			Elements.PVEHubPopupElements_Close.clickUpCallback                  = OnClose;
			Elements.PVEHubPopupElements_QuestContinueButton.clickUpCallback    = OnPVEClick;
			Elements.PVEHubPopupElements_NexusLeftScrollButton.clickUpCallback  = OnLeftScrollButtonUp;
			Elements.PVEHubPopupElements_NexusRightScrollButton.clickUpCallback = OnRightScrollButtonUp;

			// These subscriptions are removed in UIC_Destroy. If this ran twice without a destroy
			// in between, each event would be handled twice.
			_nexusUpdater.EventEnded     += HandleNexusEventEnded;
			_nexusUpdater.EventStarted   += HandleNexusEventStarted;
			_nexusUpdater.EventLocked    += HandleNexusEventLocked;

			_nexusEventCollection.SetNexusEvents(_domain.NexusMapEventCollection.FindActiveNexusMapEvents());

			_nexusEventCollection.NexusEventClicked += HandleNexusEventClicked;

			_nexusEventCollection.OnUnlockNexusEvent += HandleOnUnlockNexusEvent;

			Elements.NexusKeyInstructionButton.clickUpCallback = OnNexusUnlockInstructionsPressed;

			Elements.ViewNewsfeedButton.clickUpCallback = OnNewsfeedButtonPressed;

			SetupUnlockableItemInventory ();

			if( HasTransitionInfoItem( SHOW_NEXUS_EVENT ) )
			{
				string nexusEventId = ( string ) GetTransitionInfoItem( SHOW_NEXUS_EVENT );
				NexusMapEventDO nexusEvent = _domain.NexusMapEventCollection.FindNexusMapEvent( nexusEventId );
				GoToPVENexusPopupView( nexusEvent );
			}

			base.UIC_OnReadyToShow();
		}

		public override bool UIC_Show(UIC_Callback callback = null)
		{
			Elements.PVEHubPopupElements_NexusEventScroll.scrollTo( Vector2.zero, 0 );
			// The placeholder is enabled only when the collection holds no events. The strip is
			// also scrolled back to its start on every show.
			Elements.PVEHubPopupElements_NexusPlaceholderContainer.setEnabled( _nexusEventCollection.NumberOfItems == 0 );
			return base.UIC_Show( callback );
		}

		public override void UIC_Update()
		{
			if( Elements.PVEHubPopupElements_NexusEventScroll.enabled )
			{
				float horizScrollMax;
				Rect scrollArea = Elements.PVEHubPopupElements_NexusEventScroll.GetScrollArea();

				// horizScrollMax is the content width minus the visible width. For example, 1200 -
				// 800 = 400, so the left button is enabled when x > 0 and the right button when x
				// < 400. If the content is narrower than the view, the max is negative and the
				// right button stays disabled.
				horizScrollMax = scrollArea.width - Elements.PVEHubPopupElements_NexusEventScroll.getAbsoluteRect().width;
				Elements.PVEHubPopupElements_NexusLeftScrollButton.enabled = Elements.PVEHubPopupElements_NexusEventScroll.scrollPosition.x > 0;
				Elements.PVEHubPopupElements_NexusRightScrollButton.enabled = Elements.PVEHubPopupElements_NexusEventScroll.scrollPosition.x < horizScrollMax;
			}

			base.UIC_Update();
		}

		private void OnNexusUnlockInstructionsPressed( iGUIElement caller = null )
		{
			// Toggles the key inventory by inverting the current enabled state of
			// KeyScrollContainer.
			Elements.ShowNexusUnlockInventory( !Elements.KeyScrollContainer.enabled );
		}

		private void OnNewsfeedButtonPressed( iGUIElement caller = null )
		{
			// Enters the main screen state and passes a request to open NewsFeedPopupView there.
			_stateController.EnterState<MainScreenState>( new Hashtable()
			{
				{ "initMainScreenPopup", "NewsFeedPopupView" }
			}, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT" );
		}

		/// <summary>
		/// Returns (inventory id, quantity) pairs in the order the key definitions come. A wallet
		/// with no entry for an id counts as 0, and only quantities above zero are added.
		/// </summary>
		private List< KeyValuePair< int, int > > GetAllOwnedNexusMapUnlockItems()
		{
			List< KeyValuePair< int, int > > unlockItems = new List< KeyValuePair< int, int > >();

			foreach( NexusKeyDefinitionDO nexusKeyDef in _domain.NexusKeyDefinitions.NexusKeyDefinitions )
			{
				int itemQuantity = 0;
				if( _domain.Player.Wallet.ContainsKey( nexusKeyDef.InventoryId ) )
				{
					itemQuantity = _domain.Player.Wallet[ nexusKeyDef.InventoryId ];
				}
                if( itemQuantity > 0 )
				{
					unlockItems.Add( new KeyValuePair< int, int >( nexusKeyDef.InventoryId, itemQuantity ) );
				}
			}

			return unlockItems;
		}

		private void SetupUnlockableItemInventory()
		{
			List< KeyValuePair< int, int > > unlockItems = GetAllOwnedNexusMapUnlockItems();

			// The old icons are cleared first, so calling this again after an unlock rebuilds the
			// list without duplicates.
			Elements.ShowNexusUnlockInventory( true );
			Elements.ConfigureForUnlockItemCount( unlockItems.Count );
			ClearNexusUnlockInventoryItems();

			if( unlockItems.Count > 0 )
			{
				foreach( KeyValuePair< int, int > item in unlockItems )
				{
					GameObject itemGameObject = _unlockItemPool.GetElement();
					InventoryItemIconSmartElements itemSmart = SmartObjectUtil.PushListItemWithAllocatedElement< InventoryItemIconSmartElements >
					                                                                              ( Elements.NexusKeyInventoryScrollView,
					                                                                                itemGameObject,
					                                                                                -2 );
					itemGameObject.SetChildrenActive( true );
					_inventoryItemSmartElements.Add( itemSmart );
					itemSmart.Configure( item.Key, item.Value, _loadedInventoryItemTextures );
				}

				// Margins are reset to zero before refreshRect, so item widths are measured
				// without a stale left margin.
				Elements.NexusKeyInventoryScrollView.itemsMargin = new RectOffset( 0, 0, 0, 0 );
				Elements.NexusKeyInventoryScrollView.refreshRect();

				float keyItemWidth = 0;
				foreach( InventoryItemIconSmartElements smartItem in _inventoryItemSmartElements )
				{
					keyItemWidth += smartItem.WidthOfElement;
				}

				float scrollViewWidth = Elements.NexusKeyInventoryScrollView.rect.width;
				int numKeyItem = 0;
				if( keyItemWidth < scrollViewWidth )
				{
					// The spare width is split into count + 1 equal gaps. Example: a 500-wide view
					// with two 100-wide items leaves 300, and 300 / 3 gives a left margin of 100
					// each, leaving 100 on the right. When the items are wider than the view, the
					// margin stays 0.
					float totalAvailableSpace = scrollViewWidth - keyItemWidth;

					numKeyItem = ( int ) ( totalAvailableSpace / ( unlockItems.Count + 1 ) ); // +1 because we want 1 procedural objectMargin on the right side
				}

				Elements.NexusKeyInventoryScrollView.isAreaWidthRelative = true;
				// Relative area width, never below 1. For 200 of items in a 500-wide view it stays
				// 1, while 700 of items gives 1.4, which makes the strip scrollable.
				Elements.NexusKeyInventoryScrollView.areaWidth = Mathf.Max( 1f, keyItemWidth / scrollViewWidth );
				Elements.NexusKeyInventoryScrollView.itemsMargin.left = numKeyItem;
			}

			// Runs even when no keys are owned, so the inventory always starts scrolled to its
			// left edge.
			Elements.NexusKeyInventoryScrollView.setHorizontalScrollPosition( 0 );
			Elements.NexusKeyInventoryScrollView.refreshRect();

			List< int > itemIds = _domain.InterstitialMessages.GetAllClaimableInventoryItemIds();
			bool shouldShowNewsfeedGlow = false;
			// The glow turns on if any claimable interstitial item id has a nexus key definition.
			// The loop stops at the first match.
			foreach( int itemId in itemIds )
			{
				if( _domain.NexusKeyDefinitions.GetKeyDefinition( itemId ) != null )
				{
					shouldShowNewsfeedGlow = true;
					break;
				}
			}

			Elements.NewsfeedButtonGlow.setEnabled( shouldShowNewsfeedGlow );
		}

		private void ClearNexusUnlockInventoryItems()
		{
			foreach( InventoryItemIconSmartElements item in _inventoryItemSmartElements )
			{
				// Each icon goes back to the pool before the list is emptied, and each texture
				// handle is released before its list is cleared.
				_unlockItemPool.CleanElement( item.gameObject );
			}

			_inventoryItemSmartElements.Clear();

			foreach( ResourceHandle handle in _loadedInventoryItemTextures )
			{
				handle.Release();
			}

			_loadedInventoryItemTextures.Clear();
		}

		/// <summary>
		/// The updater handlers keep the collection in step: ended events are removed, started
		/// events are added and locked events are refreshed by id.
		/// </summary>
		private void HandleNexusEventEnded( NexusMapEventDO nexusEvent )
		{
			_nexusEventCollection.RemoveNexusEvent( nexusEvent );
		}

		private void HandleNexusEventStarted( NexusMapEventDO nexusEvent )
		{
			_nexusEventCollection.AddNexusEvent( nexusEvent );
		}

		private void HandleNexusEventLocked( NexusMapEventDO nexusEvent )
		{
			_nexusEventCollection.RefreshEvent( nexusEvent.Id );
		}

		private void HandleNexusEventClicked( NexusMapEventDO nexusEvent )
		{
			// Clicks are ignored while any busy overlay is showing. A committed event goes
			// straight to the nexus screen with its committed map, and any other event goes
			// through GoToPVENexusPopupView.
			if( BusyOverlay.IsAnyShowing() ) return;

			_audioSystem.PlayUIButtonClick();

			if ( nexusEvent.IsCommitted() )
			{
				_stateController.EnterState<NexusScreenState>( new Hashtable()
				{
					{ NexusScreenView.SELECTED_NEXUS_MAP, nexusEvent.GetCommittedMap() }
				}, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT" );
			}
			else
			{
				GoToPVENexusPopupView( nexusEvent );
			}
		}

		private string GetNexusEventUnlockConfirmString( NexusMapEventDO nexusEvent )
		{
			string eventName = _localizationManager.Localize( nexusEvent.TitleLocKey );
			// Example: an event gated by both runs and time with 1 run gets the time-or-single-run
			// text with its name and a short time string. With 3 runs the multi-run key also gets
			// 3.
			if( nexusEvent.IsUnlockableAndRunGated && nexusEvent.IsUnlockableAndTimeGated )
			{
				string time = TimeUtil.ShortTimeString( nexusEvent.SecondsOfAvailabilityAfterUnlock );
				if( nexusEvent.AvailableRunsAfterUnlock == 1 )
				{
					return _localizationManager.LocalizeAndFormat( CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_OR_SINGLE_RUN_LOC_KEY, eventName, time );
				}
				else
				{
					return _localizationManager.LocalizeAndFormat( CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_OR_MULT_RUNS_LOC_KEY, eventName, time, nexusEvent.AvailableRunsAfterUnlock );
				}
			}
			else if( nexusEvent.IsUnlockableAndRunGated )
			{
				if( nexusEvent.AvailableRunsAfterUnlock == 1 )
				{
					return _localizationManager.LocalizeAndFormat( CONFIRM_NEXUS_UNLOCK_SINGLE_RUN_LOC_KEY, eventName );
				}
				else
				{
					return _localizationManager.LocalizeAndFormat( CONFIRM_NEXUS_UNLOCK_MULT_RUNS_LOC_KEY, eventName, nexusEvent.AvailableRunsAfterUnlock );
				}
			}
			else if( nexusEvent.IsUnlockableAndTimeGated )
			{
				return _localizationManager.LocalizeAndFormat( CONFIRM_NEXUS_UNLOCK_TIME_LIMIT_LOC_KEY, eventName, TimeUtil.ShortTimeString( nexusEvent.SecondsOfAvailabilityAfterUnlock ) );
			}
			else
			{
				return _localizationManager.LocalizeAndFormat( CONFIRM_NEXUS_UNLOCK_LOC_KEY, eventName );
			}
		}

		private void HandleOnUnlockNexusEvent( NexusMapEventDO nexusEvent )
		{
			// The confirm dialog appears only when the player holds the needed unlock item. Its
			// "No" action is null. Without the item, a plain insufficient-keys message is shown
			// instead.
			if( nexusEvent.PlayerHasNeededUnlockItem )
			{
				_messageManager.ShowConfirmMessage
				(
                    null,
					GetNexusEventUnlockConfirmString( nexusEvent ),
					() => OnConfirmUnlockNexusEvent( nexusEvent ),
					null,
					"CONFIRM_DIALOG_YES",
					"CONFIRM_DIALOG_NO"
				);
			}
			else
			{
				_messageManager.ShowMessage( null, _localizationManager.Localize( INSUFFICIENT_NEXUS_KEYS_LOC_KEY ), null, string.Empty );
			}
		}

		private void OnConfirmUnlockNexusEvent( NexusMapEventDO nexusEvent )
		{
			// The request sends the event id and the unlock item id and quantity. The Completed
			// handler refreshes the event and rebuilds the key inventory so the new wallet counts
			// appear.
			_unlockNexusEventService.Call( new ServiceActions
			{
				Succeeded = () => OnNexusEventUnlocked( nexusEvent ),
				Failed    = (error) => OnNexusEventUnlockedError( nexusEvent, error ),
				Completed = () => OnUnlockNexusEventCompleted( nexusEvent )
			}
			, new Protos.UnlockNexusEventRequest
			{
				NexusEventId = nexusEvent.Id,
				InvItemId    = nexusEvent.UnlockedByItemId,
				InvItemQty   = nexusEvent.UnlockedByItemQuantity
			} );
		}

		private void OnNexusEventUnlocked( NexusMapEventDO nexusEvent )
		{
			this.Log( "Nexus event " + nexusEvent.TitleLocKey + " unlocked." );
		}

		private void OnNexusEventUnlockedError( NexusMapEventDO nexusEvent, string error )
		{
			// Logs the error and shows the generic connection error message.
			this.LogError( "Unable to unlock nexus event " + nexusEvent.TitleLocKey + " due to error " + error );

			_messageManager.ShowConnectionErrorMessage();
		}

		private void OnUnlockNexusEventCompleted( NexusMapEventDO nexusEvent )
		{
			_nexusEventCollection.RefreshEvent( nexusEvent.Id );
			SetupUnlockableItemInventory();
		}

		private void GoToPVENexusPopupView( NexusMapEventDO nexusEvent )
		{
			// If the clicked event is not committed but another event is, this shows a prompt
			// naming the first of the committed events sorted by end time, then returns without
			// opening anything. Quit leads to ForfeitNexusEventConfirmed and continue leads to
			// ForfeitNexusEventCompleteCurrentMap.
			if( !nexusEvent.IsCommitted() )
			{
			    List< NexusMapEventDO > committedNexusEvents = _domain.NexusMapEventCollection.GetCommittedNexusEventsSortedByEndTime();
			    if ( committedNexusEvents.Count > 0 )
			    {
					_messageManager.ShowConfirmMessage
					(
						string.Empty,
						LocalizationManager.Instance.LocalizeAndFormat( "NEXUS_COMMIT_MAP_EXPLANATION", LocalizationManager.Instance.Localize( committedNexusEvents[ 0 ].TitleLocKey ) ),
						() => ForfeitNexusEventConfirmed( nexusEvent ),
						() => ForfeitNexusEventCompleteCurrentMap(),
						"NEXUS_COMMIT_MAP_EXPLANATION_QUIT_BUTTON",
						"NEXUS_COMMIT_MAP_EXPLANATION_CONTINUE_BUTTON",
						false,
						true,
						null,
						false,
						false,
						true
					);
			        return;
			    }
			}

			// Input is blocked while the view loads. The callback shows this popup again if it was
			// hidden, then removes the overlay.
			_asyncBlockInputBO.Show(BusyOverlay.BusyOverlayMode.disabled);

			UIC_Callback onShowViewCallback = ( view, result ) =>
			{
				if( !Visible )
				{
					Show();
				}
				_asyncBlockInputBO.Hide();
			};

			UIC.ShowView<PVEHubNexusPopupView>(
				new Hashtable
				{
					{
						"NEXUS_MAP_KEY", nexusEvent
					}
				}, true, onShowViewCallback );
		}

		private void ForfeitNexusEventConfirmed( NexusMapEventDO transitionToEventAfterQuittingCurrent )
		{
			// Opens the quit popup for the first committed map and passes the target event's id,
			// so that popup can move to that event after the quit.
			List< NexusMapDO > committedMaps = _domain.NexusMapEventCollection.GetCommittedMaps();
			if ( committedMaps.Count > 0 )
			{
				UIC.ShowView< NexusQuitMapPopupView >(
					new Hashtable
						{
							{ "NEXUS_MAP", committedMaps[ 0 ]},
							{ NexusQuitMapPopupView.AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT, transitionToEventAfterQuittingCurrent.Id }
						}
				);
			}
			else
			{
				this.LogError( "Found no committed maps during ForfeitNexusEventConfirmed" );
			}
		}

		private void ForfeitNexusEventCompleteCurrentMap()
		{
			// Enters the nexus screen on the first committed map. If none is found, it only logs
			// an error.
			List< NexusMapDO > committedMaps = _domain.NexusMapEventCollection.GetCommittedMaps();
			if ( committedMaps.Count > 0 )
			{
				_stateController.EnterState<NexusScreenState>( new Hashtable()
				{
					{ NexusScreenView.SELECTED_NEXUS_MAP, committedMaps[ 0 ] }
				}, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT" );
			}
			else
			{
				this.LogError( "Found no committed maps during ForfeitNexusEventCompleteCurrentMap" );
			}
		}

		public override bool UIC_LoadState(UIC_Callback callback)
		{
			// The waits are set up before the pools are requested, so a pool callback that runs
			// right away still finds them registered. Base loading gets null, so the caller's
			// callback comes only from the waiter.
			_loadStateWaiter.Wait( NexusEventSmartPoolReady ).Wait( NexusUnlockItemSmartPoolReady ).OnFinished
			(
				() => callback( this, true )
			);

			SmartObjectPool.GetOrCreateSmartObjectPool( NEXUS_EVENT_SMART, pool => {
				_nexusEventPool = pool;
				NexusEventSmartPoolReady();
			});

			SmartObjectPool.GetOrCreateSmartObjectPool( NEXUS_UNLOCK_ITEM_SMART, pool => {
				_unlockItemPool = pool;
				NexusUnlockItemSmartPoolReady();
			});

			return base.UIC_LoadState(null);
		}

		public override bool UIC_Destroy(UIC_Callback callback)
		{
			// Clears the collection, removes every handler added in UIC_OnReadyToShow, then
			// returns pooled icons and texture handles.
			_nexusEventCollection.Clear();

			_nexusUpdater.EventEnded     -= HandleNexusEventEnded;
			_nexusUpdater.EventStarted   -= HandleNexusEventStarted;
			_nexusUpdater.EventLocked    -= HandleNexusEventLocked;

			_nexusEventCollection.NexusEventClicked -= HandleNexusEventClicked;

			_nexusEventCollection.OnUnlockNexusEvent -= HandleOnUnlockNexusEvent;

			ClearNexusUnlockInventoryItems();

			return base.UIC_Destroy( callback );
		}

		private void NexusEventSmartPoolReady()
		{
			// Passes the same method that was given to Wait, which marks that wait as finished.
			_loadStateWaiter.Called( NexusEventSmartPoolReady );
		}

		private void NexusUnlockItemSmartPoolReady()
		{
			_loadStateWaiter.Called( NexusUnlockItemSmartPoolReady );
		}

		private void OnClose(iGUIElement element = null)
		{
			// Closing is ignored while any busy overlay is showing. The scrim and back button both
			// go through here, and back reports the press as handled.
			if( BusyOverlay.IsAnyShowing() )
			{
				return;
			}

			_audioSystem.PlayPopupCloseSound();

			Destroy();
		}

		private void OnPVEClick(iGUIElement element = null)
		{
			_audioSystem.PlayUIButtonClick();

			_stateController.EnterState<BattleMapScreenState>( null, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT" );
		}

		public override void UIC_OnScrimClicked()
		{
			OnClose();
		}

		public PVEHubNexusEventSmartElements GetNexusEventSmartFromPool()
		{
			// Takes a pooled object and pushes it into the event scroll as a list item, using the
			// same -2 argument as the inventory icons.
			return SmartObjectUtil.PushListItemWithAllocatedElement<PVEHubNexusEventSmartElements>
				( Elements.PVEHubPopupElements_NexusEventScroll, 
				  _nexusEventPool.GetElement(),
				  -2 );
		}

		public void ReleaseSmartElementToPool( PVEHubNexusEventSmartElements elements )
		{
			_nexusEventPool.CleanElement( elements.gameObject );
		}

		public void OnNumberOfItemsChanged()
		{
			Elements.PVEHubPopupElements_NexusEventScroll.refreshRect();

			float width = _nexusEventCollection.SmartObjectAbsWidth;
			RectOffset margin = _nexusEventCollection.SmartObjectMargin;

			// Example: tiles 200 wide with margins of 10 and 10, three items, in a 1000-wide view.
			// The step is 220, the items take 600, and the leftover 400 / 4 = 100, minus 10, gives
			// a left margin of 90.
			_nexusEventSmartObjectWidth = width + margin.left + margin.right;

			Elements.PVEHubPopupElements_NexusEventScroll.isAreaWidthRelative = true;
			// Relative area width is the per-tile relative width times the count, never below 1.
			Elements.PVEHubPopupElements_NexusEventScroll.areaWidth = Mathf.Max( 1f, _nexusEventCollection.SmartObjectRelWidth * _nexusEventCollection.NumberOfItems );

			int numMargin = 0;
			float totalObjectSpace = width * _nexusEventCollection.NumberOfItems;
			float scrollViewWidth = Elements.PVEHubPopupElements_NexusEventScroll.getAbsoluteRect().width;
			if( totalObjectSpace <= scrollViewWidth )
			{
				float totalAvailaleSpace = scrollViewWidth - totalObjectSpace;

				numMargin = ( int ) ( totalAvailaleSpace / ( _nexusEventCollection.NumberOfItems + 1f ) ) - margin.left;
			}
			Elements.PVEHubPopupElements_NexusEventScroll.itemsMargin.left = numMargin;

			// Refreshes the layout once more after a frame so the new margin and area width take
			// effect.
			SmartObjectUtil.RefreshRectAfterOneFrame( Elements.PVEHubPopupElements_NexusEventScroll );
		}

		private void OnLeftScrollButtonUp(iGUIElement caller = null)
		{
			iGUIScrollView eventScrollView = Elements.PVEHubPopupElements_NexusEventScroll;
			// Scrolls left or right by one tile step and keeps the vertical position.
			eventScrollView.scrollTo( new Vector2( eventScrollView.scrollPosition.x - _nexusEventSmartObjectWidth, eventScrollView.scrollPosition.y ) );
		}

		private void OnRightScrollButtonUp(iGUIElement caller = null)
		{
			iGUIScrollView eventScrollView = Elements.PVEHubPopupElements_NexusEventScroll;
			eventScrollView.scrollTo( new Vector2( eventScrollView.scrollPosition.x + _nexusEventSmartObjectWidth, eventScrollView.scrollPosition.y ) );
		}

		public override bool OnBackPressed()
		{
			OnClose();
			return true;
		}
	}
}
