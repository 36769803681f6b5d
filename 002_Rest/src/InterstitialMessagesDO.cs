using System;
using System.Collections.Generic;

/// <summary>
/// The interstitial messages the server last sent, in server order.
/// </summary>
public class InterstitialMessagesDO : DomainObject
{
	private bool _refreshFromServer;
	private readonly HashSet<string> _seenBadgeIds = new HashSet<string>();

	public List<InterstitialMessageDO> InterstitialMessages { get; } = new List<InterstitialMessageDO>();

	/// <summary>
	/// Makes the next TryRefreshFromServer fetch the messages again, e.g. after a purchase
	/// changed which ones apply.
	/// </summary>
	public void ForceRefreshFromServerOnNextAttempt()
	{
		_refreshFromServer = true;
	}

	/// <summary>
	/// Fetches the messages when a refresh was asked for, then calls back; otherwise calls back at
	/// once with the messages held.
	/// </summary>
	public void TryRefreshFromServer(Action onRefreshed)
	{
		if (!_refreshFromServer)
		{
			onRefreshed();
			return;
		}
		Services.InterstitialMessage(new ServiceActions(
			succeeded: () => { _refreshFromServer = false; },
			completed: onRefreshed),
			new Protos.InterstitialMessageRequest());
	}

	/// <summary>
	/// Records every message held now as seen by the player.
	/// </summary>
	public void MarkAllBadgesSeen()
	{
		foreach (InterstitialMessageDO message in InterstitialMessages)
		{
			_seenBadgeIds.Add(message.Id);
		}
	}

	/// <summary>
	/// The inventory ids of the rewards that claim and VIP messages still offer.
	/// </summary>
	public List<int> GetAllClaimableInventoryItemIds()
	{
		List<int> itemIds = new List<int>();
		foreach (InterstitialMessageDO message in InterstitialMessages)
		{
			InterstitialMessageDO.InterstitialTypesEnum type = message.GetInterstitialType();
			if ((type == InterstitialMessageDO.InterstitialTypesEnum.CLAIM || type == InterstitialMessageDO.InterstitialTypesEnum.VIP)
				&& !message.ClaimItem.Claimed)
			{
				itemIds.Add(message.ClaimItem.ItemType);
			}
		}
		return itemIds;
	}
}
