/*
 * Turns the store items in a server reply into StoreItemDO objects and replaces the domain store's
 * item map with them. Each item copies its fields, its optional filter limits, its offers and its
 * bullet points. The offers are then reordered by whether they are paid in a voucher currency, and
 * InitRevealedToUserField runs once the new map is in place.
 */
using System.Collections.Generic;
using Protos;
using UnityEngine;

public class GetStoreHelper
{
	[Inject]
	private Domain _domain;

	public GetStoreHelper()
	{
	}

	public void UpdateDomain(StoreRequest request, StoreResponse response)
	{
		UpdateDomain(response.StoreItem, response.StoreVersion);
	}

	public void UpdateDomain(List<StoreItem> storeItems, string storeVersion)
	{
		Dictionary<string, StoreItemDO> storeItemsById = new Dictionary<string, StoreItemDO>();
		// The version is written before any item is read, so it is updated even when every item is
		// skipped.
		_domain.Store.Version = storeVersion;
		foreach (StoreItem storeItem in storeItems)
		{
			// Items with no offers are left out of the store entirely rather than added without a
			// price.
			if (storeItem.Offer.Count == 0)
			{
				Debug.LogWarning("Store item " + storeItem.Id + " does not have a valid offer. Ignoring.");
				continue;
			}
			List<KeyValuePair<string, int>> packCounters = new List<KeyValuePair<string, int>>();
			foreach (PackCounter packCounter in storeItem.PackCounter)
			{
				packCounters.Add(new KeyValuePair<string, int>(packCounter.Id, packCounter.Value));
			}
			StoreItemDO storeItemDO = new StoreItemDO
			{
				Id = storeItem.Id,
				Order = storeItem.Order,
				Hidden = storeItem.Hidden,
				ItemType = storeItem.ItemType,
				Quantity = storeItem.Quantity,
				PurchaseLimit = storeItem.PurchaseLimit,
				UiHeaderBg = storeItem.UiHeaderbg,
				UiMainBg = storeItem.UiMainbg,
				UiIcon = storeItem.UiIcon,
				MinRosterSpace = storeItem.MinRosterSpace,
				StartTime = storeItem.StartTime,
				EndTime = storeItem.EndTime,
				Category = storeItem.Category,
				ShowBanner = storeItem.ShowBanner,
				BannerLocKey = storeItem.BannerTextLocKey,
				Featured = storeItem.Featured,
				FeaturedImage = storeItem.FeaturedImage,
				HideUnaffordable = storeItem.HideUnaffordable,
				MinGearSpace = storeItem.MinGearSpace,
				PackCounters = packCounters,
				LootBoxInfo = storeItem.LootBoxInfo
			};
			// Without a filter, the level, spend and map-unlock limits keep whatever defaults
			// StoreItemDO gives them.
			if (storeItem.Filter != null)
			{
				storeItemDO.MinPlayerLevel = storeItem.Filter.MinPlayerLevel;
				storeItemDO.MaxPlayerLevel = storeItem.Filter.MaxPlayerLevel;
				storeItemDO.MinLTDSpend = storeItem.Filter.MinPlayerSpend;
				storeItemDO.MaxLTDSpend = storeItem.Filter.MaxPlayerSpend;
				storeItemDO.MinNodeUnlocked = storeItem.Filter.MinPveMapNodeUnlocked;
				storeItemDO.MaxNodeUnlocked = storeItem.Filter.MaxPveMapNodeUnlocked;
				storeItemDO.MaxMapUnlocked = storeItem.Filter.MaxPveMapUnlocked;
				storeItemDO.MinMapUnlocked = storeItem.Filter.MinPveMapUnlocked;
			}
			foreach (Offer offer in storeItem.Offer)
			{
				storeItemDO.Offers.Add(new OfferDO
				{
					CurrencySubType = offer.CurrencySubtype,
					CurrencyType = offer.PaymentCurrency,
					Price = offer.Price,
					ProductId = offer.InAppProductId,
					CostKey = (string.IsNullOrEmpty(offer.CostKey) ? null : offer.CostKey)
				});
			}
			if (storeItem.BulletPoint != null)
			{
				foreach (BulletPoint bulletPoint in storeItem.BulletPoint)
				{
					storeItemDO.BulletPoints.Add(new StoreItemDO.BulletPoint(bulletPoint.IconKey, bulletPoint.TextKey));
				}
			}
			// Dictionary.Add throws on a repeated Id, so item ids in the reply must be unique.
			storeItemsById.Add(storeItem.Id, storeItemDO);
		}
		_domain.Store.StoreItems = storeItemsById;
		foreach (KeyValuePair<string, StoreItemDO> storeItemEntry in _domain.Store.StoreItems)
		{
			storeItemEntry.Value.Offers.Sort(CompareOffersByVoucher);
		}
		_domain.Store.InitRevealedToUserField();
	}

	/// <summary>
	/// Looks only at lhs: it places lhs after rhs when lhs's currency type has a voucher definition
	/// and before it otherwise, which pushes voucher-priced offers toward the end of each item's
	/// offer list.
	/// </summary>
	private int CompareOffersByVoucher(OfferDO lhs, OfferDO rhs)
	{
		return (_domain.PackVoucherDefinitions.GetVoucherDefinition(lhs.CurrencyType) != null) ? 1 : (-1);
	}
}
