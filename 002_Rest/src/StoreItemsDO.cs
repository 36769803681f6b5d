/*
 * Holds the store catalogue keyed by string, decides when it must be fetched again from the
 * server, and works out which items a player may see or has just unlocked. RefreshStoreItems takes
 * one of two paths. When the cache timestamp is stale, it requests the store for the client's
 * platform. Otherwise it only checks that servers are reachable. Both paths show a service-failed
 * message on failure. ItemsToDisplay, CheckForNewlyUnlockedItems and InitRevealedToUserField all
 * rest on DoesPlayerPassItemFilters. The latter two treat a RevealedToUser of 0 as not yet
 * revealed, so an item is reported as new only once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;


public class StoreItemsDO : DomainObject, ILoggable
{
	[Inject] MessageManager _messageManager;
	[Inject] LifecycleController _lifecycleController;
	
	private string _Version = null;
	/// <summary>
	/// Server-adjusted time of the last successful fetch; 0 means never fetched or invalidated,
	/// which IsCacheStale treats as stale.
	/// </summary>
	private long _cacheTimestamp = 0;
    private Dictionary<string, StoreItemDO> _StoreItems = new Dictionary<string, StoreItemDO>();
	/// <summary>
	/// Items revealed by the latest CheckForNewlyUnlockedItems pass plus any added by
	/// RevealStoreItem; the list is cleared only at the start of CheckForNewlyUnlockedItems.
	/// </summary>
	private List<StoreItemDO> _newlyUnlocked = new List<StoreItemDO>();

    public StoreItemsDO()
	{
		// Only debug builds register for dev-mode changes, which zero the cache timestamp so the
		// next refresh goes to the server.
		if(Debug.isDebugBuild){
			DebugOptionsScreenView.AddDevModeChangeNotification(OnDevModeChanged);
		}
    }

    ~StoreItemsDO()
    {
    }

    public string Version
    {
        get
        {
            return _Version;
        }
        set
        {
            _Version = value;
            Change();
        }
    }

    public Dictionary<string, StoreItemDO> StoreItems
    {
        get
        {
            return _StoreItems;
        }
        set
        {
            _StoreItems = value;
            Change();
        }
    }

    public List<StoreItemDO> NewlyUnlocked
	{
		get
		{
			return _newlyUnlocked;
		}
	}
	
	public void RefreshStoreItems(Action succeeded, Action<string> failed = null)
	{
		if(IsCacheStale())
		{
			this.LogWarning("Refreshing store items from SERVER");
			Services.GetStore(new ServiceActions(
				succeeded: () =>
				{
                    // The caller's callback runs before the domain store's cache time is stamped,
                    // so inside it the cache still counts as stale.
                    if (succeeded != null)
                    {
                        succeeded();
                    }

					(_domain ?? Injector.Instance.Get<Domain>()).Store.Cache();
				},
				failed: (error) =>
				{
                    // The caller hears of the failure first; then the message manager is given the
                    // lifecycle controller's SoftReboot.
                    if (failed != null)
                    {
                        failed(error);
                    }

					(_messageManager ?? Injector.Instance.Get<MessageManager>())
						.ShowServiceFailedMessage(
							(_lifecycleController ?? Injector.Instance.Get<LifecycleController>()).SoftReboot);
				}
			),
			new Protos.StoreRequest() {
				StorePlatform = Client.Instance.GetStorePlatform()
			});
		}
		else
		{
			// A fresh cache skips the fetch, but success is still reported only once servers
			// answer as available.
			CheckForInternetConnection(succeeded);
		}
	}

	private void CheckForInternetConnection(Action succeeded)
	{
		NetworkUtil.ServersAreAvailable(
			(success) => 
			{
				// When servers are unreachable the caller's callback is not run and the
				// service-failed message is shown instead.
				if (success && succeeded != null)
				{
					succeeded();
				}
				else if(!success)
				{
					(_messageManager ?? Injector.Instance.Get<MessageManager>())
						.ShowServiceFailedMessage(
							(_lifecycleController ?? Injector.Instance.Get<LifecycleController>()).SoftReboot);
				}
			}
		);
	}
	
	private void Cache()
	{
		_cacheTimestamp = (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
	}
    
	void OnDevModeChanged ()
	{
        InvalidateCache();
	}

    public void InvalidateCache()
    {
        _cacheTimestamp = 0;
    }
	
	private bool IsCacheStale()
	{
		// Stale when caching is off, when nothing is cached, or when the cache time has passed;
		// e.g. stamp 1000 with cache time 300 is stale at 1301 but fresh at 1300, since the
		// comparison is strict.
		return !Config.Instance.GetClientStoreCachingEnabled() 
			|| _cacheTimestamp <= 0
			|| (_cacheTimestamp + Config.Instance.GetClientCacheTimeStore() < (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime);
	}

    /// <summary>
    /// Scans every item and returns the price of the first whose offer product id, as a string,
    /// equals productId; 0 when none match.
    /// </summary>
    public int GetDollarValueInCents(string productId)
    {
        foreach (KeyValuePair<string, StoreItemDO> storeItem in _StoreItems)
        {
            if (storeItem.Value.Offer.ProductId.ToString() == productId)
            {
                return storeItem.Value.Offer.Price;
            }
        }
        return 0;
    }


	public void CheckForNewlyUnlockedItems()
	{
		// Each call starts a new list, so it holds only items revealed by this pass.
		ClearNewlyUnlockedItemsList();

		foreach (StoreItemDO storeItem in _StoreItems.Values)
		{
			// Stamping an unrevealed item with the current server time keeps later passes from
			// adding it again.
			if(storeItem.RevealedToUser == 0 && DoesPlayerPassItemFilters(storeItem))
			{
				storeItem.RevealedToUser = (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
				_newlyUnlocked.Add(storeItem);
			}
		}
	}
	
	public List<StoreItemDO> ItemsToDisplay()
	{
		List<StoreItemDO> itemsToDisplay = new List<StoreItemDO>();
		if (_domain == null) _domain = Injector.Instance.Get<Domain>();
		
		// Start times are inclusive and end times exclusive: with StartTime 100 and EndTime 200 an
		// item shows from 100 through 199. A HideUnaffordable item shows with any positive balance
		// of its currency, whatever its price, and a PurchaseLimit, StartTime or EndTime of 0 or
		// less disables that check.
		foreach(StoreItemDO storeItem in _StoreItems.Values)
		{
			// Don't show hidden items
			if(!storeItem.Hidden)
			{
                // Filter items we can't afford
                if (!storeItem.HideUnaffordable || _domain.Player.CurrencyOnHand(storeItem.Offer.CurrencyType) > 0)
                {

					// Don't show if the player's purchased the item too many times to purchase any more
					if(storeItem.PurchaseLimit <= 0 || _domain.Player.GetPurchaseCount(storeItem.Id) < storeItem.PurchaseLimit)
					{
						// Don't show if it's not time to show yet
						if(storeItem.StartTime <= 0 
						    || _domain.DeviceInfo.ServerAdjustedCurrentTime >= storeItem.StartTime)
						{
							// Don't show if it's too late to purchase this
							if(storeItem.EndTime <= 0
							    || _domain.DeviceInfo.ServerAdjustedCurrentTime < storeItem.EndTime)
							{
								if(DoesPlayerPassItemFilters(storeItem))
								{
									itemsToDisplay.Add(storeItem);
								}
							}
						}
					}
				}
			}
		}
		
		return itemsToDisplay;
	}
	
	private void ClearNewlyUnlockedItemsList()
	{
		_newlyUnlocked.Clear();		
	}

	/// <summary>
	/// Marks each currently eligible unrevealed item with 1 rather than a time and does not add it
	/// to NewlyUnlocked, so a later CheckForNewlyUnlockedItems skips items that were already
	/// available.
	/// </summary>
	public void InitRevealedToUserField()
	{
		foreach (StoreItemDO storeItem in _StoreItems.Values)
		{
			if(storeItem.RevealedToUser == 0 && DoesPlayerPassItemFilters(storeItem))
			{
				storeItem.RevealedToUser = 1;
			}
		}
	}
	
	/// <summary>
	/// A level or spend bound of 0 disables that check. Map bounds compare the map step first and
	/// fall back to the node step only on the same map; node steps count from 0, the map's first
	/// node, and an empty map id disables the map bound. A map id that cannot be found is logged
	/// and the check is skipped, so the item still passes.
	/// </summary>
	public bool DoesPlayerPassItemFilters(StoreItemDO storeItem)
	{
		// The domain is fetched again on every call and stored in _domain, replacing the value
		// other methods read.
		_domain = Injector.Instance.Get<Domain>();
		// Level bounds are inclusive: with MinPlayerLevel 5 a level 4 player is filtered and a
		// level 5 player passes.
		if(storeItem.MinPlayerLevel != 0 && _domain.Player.Level < storeItem.MinPlayerLevel)
		{
			this.Log("Filtering store item based on min player level: " + storeItem.MinPlayerLevel);
			return false;
		}
		
		if(storeItem.MaxPlayerLevel != 0 && _domain.Player.Level > storeItem.MaxPlayerLevel)
		{
			this.Log("Filtering store item based on max player level: " + storeItem.MaxPlayerLevel);
			return false;
		}

		if(!String.IsNullOrEmpty(storeItem.MinMapUnlocked))
		{
			// Example: the required map has step 2; a player whose highest map is step 3 passes
			// with no node check, while one on step 2 at node step 1 fails a MinNodeUnlocked of 3.
			MapStatusDO mapDO = _domain.PVEStatus.GetMapById(storeItem.MinMapUnlocked);

			if(mapDO != null)
			{
				// The player hasn't met the map requirement
				if(_domain.PVEStatus.HighestUnlockedMap.Step < mapDO.Step)
				{
					this.Log("Filtering store item based on min map unlocked.  Required map index: " + mapDO.Step + " actual " + _domain.PVEStatus.HighestUnlockedMap.Step);
					return false;
				}
				else if(_domain.PVEStatus.HighestUnlockedMap.Step == mapDO.Step)
				{
					if(_domain.PVEStatus.HighestUnlockedMap.HighestUnlockedNodeStep < storeItem.MinNodeUnlocked)
					{
						this.Log("Filtering store item based on min map node unlocked.  Required node index: " + storeItem.MinNodeUnlocked + " actual " + _domain.PVEStatus.HighestUnlockedMap.HighestUnlockedNodeStep);
						return false;
					}
				}


			}
			else
			{
				this.LogError("Failed to find map named: " + storeItem.MinMapUnlocked);
			}
		}
		
		if(!String.IsNullOrEmpty(storeItem.MaxMapUnlocked))
		{
			MapStatusDO mapDO = _domain.PVEStatus.GetMapById(storeItem.MaxMapUnlocked);
			
			if(mapDO != null)
			{
				// Mirror of the minimum check: a later map fails outright, and on the same map
				// MaxNodeUnlocked is compared even when it is 0, so then only node step 0 passes.
				if(_domain.PVEStatus.HighestUnlockedMap.Step > mapDO.Step)
				{
					this.Log("Filtering store item based on max map unlocked.  Required map index: " + mapDO.Step + " actual " + _domain.PVEStatus.HighestUnlockedMap.Step);
					return false;
				}
				else if(_domain.PVEStatus.HighestUnlockedMap.Step == mapDO.Step)
				{
					if(_domain.PVEStatus.HighestUnlockedMap.HighestUnlockedNodeStep > storeItem.MaxNodeUnlocked)
					{
						this.Log("Filtering store item based on max map node unlocked.  Required node index: " + storeItem.MaxNodeUnlocked + " actual " + _domain.PVEStatus.HighestUnlockedMap.HighestUnlockedNodeStep);
						return false;
					}
				}

			}
			else
			{
				this.LogError("Failed to find map named: " + storeItem.MaxMapUnlocked);
			}

		}
		
		// Spend bounds are inclusive too, compared against the player's AmountSpent.
		if(storeItem.MinLTDSpend != 0 && _domain.Player.AmountSpent < storeItem.MinLTDSpend)
		{
			this.Log("Filtering store item based on min LTD spend: " + storeItem.MinLTDSpend);
			return false;
		}
		
		if(storeItem.MaxLTDSpend != 0 && _domain.Player.AmountSpent > storeItem.MaxLTDSpend)
		{
			this.Log("Filtering store item based on max LTD spend: " + storeItem.MaxLTDSpend);
			return false;
		}

		return true;
	}

	public void RevealStoreItem(StoreItemDO storeItem)
	{
		// Unlike CheckForNewlyUnlockedItems, this runs no filter and no duplicate check, so
		// calling it twice lists the item twice.
		storeItem.RevealedToUser = (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
		_newlyUnlocked.Add(storeItem);
	}
}
