/*
 * Fetches interstitial messages from the server through PlayerRpc and rebuilds the domain's
 * interstitial list from the reply. Start sends the request and subscribes to the task's
 * Succeeded, Failed and Completed events. Succeeded passes the response through updateDomainHook
 * into UpdateDomain and then calls the caller's success callback. Failed hands the error to the
 * service error handler, which either resends the same request or reports failure. UpdateDomain
 * drops hidden and claimed messages, converts the rest and caps the number of newsfeed messages;
 * if no unexpired newsfeed message is featured, it features the first one before raising
 * OnUpdateDomain.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InterstitialMessageService : Service
{
	private const string defaultFeaturedHeaderKey = "FEATURED_INTERSTITIAL_HEADER";
	private const string defaultSingleDealKey = "";
	/// <summary>
	/// Every converted message starts with this as its BulkDealKey, and messages using the legacy
	/// featured-pack setup also get it as their HeaderKey.
	/// </summary>
	private const string defaultBulkDealKey = "FEATURED_INTERSTITIAL_BEST_DEAL";

	/// <summary>
	/// The caller's callbacks, set by Start and read by every handler; ImmediatelyCompleted clears
	/// it, Completed does not.
	/// </summary>
	private ServiceActions actions;
	/// <summary>
	/// Kept so Succeeded can pass it to the hook and RetrySucceeded can resend the same request.
	/// </summary>
	private Protos.InterstitialMessageRequest originalRequest;
	/// <summary>
	/// Non-null while a request is in flight; Start returns early while it is set, and Completed
	/// clears it.
	/// </summary>
	private PlayerRpc.InterstitialMessageResponseTask requestTask;
	/// <summary>
	/// Passed by reference to the error handler, which can change it between retries; Start and
	/// RetrySucceeded both set it back to zero.
	/// </summary>
	private int retryCount;

	/// <summary>
	/// A no-op until the constructor points it at UpdateDomain; the finalizer sets it back to a
	/// no-op.
	/// </summary>
	private Action<Protos.InterstitialMessageRequest, Protos.InterstitialMessageResponse, byte[]> updateDomainHook = (a, b, e) => {};

	/// <summary>
	/// Raised at the end of UpdateDomain, after the list is rebuilt and a featured message has been
	/// chosen.
	/// </summary>
	public static event Action OnUpdateDomain;

	public InterstitialMessageService() //Constructors explicitly defined so we can
	{                                   //set up hooks that only run in the client.
		updateDomainHook = UpdateDomain; //When the hooks are not set they default to
	}                                    //empty lambdas.

	/// <summary>
	/// Matches the hook's signature and uses only the response's message list; the request and raw
	/// bytes are ignored.
	/// </summary>
	private void UpdateDomain (Protos.InterstitialMessageRequest request, Protos.InterstitialMessageResponse response, byte[] resultBytes)
	{
		UpdateDomain(response.Messages);
	}

	/// <summary>
	/// Clearing first means the list holds only this call's surviving messages, in input order; an
	/// empty input leaves the list empty but still raises OnUpdateDomain.
	/// </summary>
	public void UpdateDomain (List<Protos.InterstitialMessage> interstitialMessages)
	{
		_domain.InterstitialMessages.InterstitialMessages.Clear();
		// A value of zero or less means newsfeed messages are not capped (see the check further
		// down).
		int maxNumberShown = _config.GetMaxNumberOfInterstitialsShown();
		int numLearningMessages = 0; // Keep track of how many Learning Messages we've seen
		bool hasFeatured = false;

		foreach (Protos.InterstitialMessage message in interstitialMessages)
		{
			//Note this should never happen since the server doesn't send us messages that meet
			//this condition, but a client-side coding error, or an out-of-sync message between
			//client and server might cause us to fetch a message that we don't want to show.
			if ((message.HiddenUntil != 0 && message.HiddenUntil > _domain.DeviceInfo.ServerAdjustedCurrentTime) || 
				(message.HiddenAfter != 0 && _domain.DeviceInfo.ServerAdjustedCurrentTime >= message.HiddenAfter))
			{
				// A zero in either field turns that bound off; with HiddenUntil 100 and
				// HiddenAfter 200, the message is kept at times 100 through 199 and skipped from
				// 200 on.
				continue;
			}

			// An unrecognised Link string becomes MAIN_SCREEN. HeaderKey and SingleDealKey start
			// empty and may be filled in further down.
			InterstitialMessageDO messageDO = new InterstitialMessageDO()
			{
				Id = message.Id,
				Link = EnumUtil.Parse(message.Link, InterstitialLink.MAIN_SCREEN),
				URLLink = message.UrlLink,
				MessageKey = message.MessageKey,
				TitleKey = message.TitleKey,
				SubtitleKey = message.SubtitleKey,
				MaxViewCount = message.MaxViewCount,
				ExpireTime = message.ExpireTime,
				SummaryKey = message.SummaryKey,
				SummaryThumb = message.SummaryThumb,
				LoadingScreenTextKey = message.LoadingScreenTextKey,
				LoadingScreenSubtextKey = message.LoadingScreenSubtextKey,
				LoadingScreenWeight = message.LoadingScreenWeight,
				PackID = message.PackId,
				BulkPackID = message.BulkPackId,
				StartTime = message.StartTime,
				MessageType = message.MessageType,
				Featured = message.Featured,
				HeaderKey = string.Empty,
				SingleDealKey = string.Empty, 
				BulkDealKey = defaultBulkDealKey,
				AnnouncementFooterText = message.AnnouncementFooterText,
				AnnouncementButtonText = message.AnnouncementButtonText,
				HiddenUntil = message.HiddenUntil,
				HiddenAfter = message.HiddenAfter
			};

			// If no header is provided, we fall back to summary
			if (string.IsNullOrEmpty(messageDO.SubtitleKey) && !string.IsNullOrEmpty(messageDO.SummaryKey))
			{
				messageDO.SubtitleKey = messageDO.SummaryKey;
			}

			foreach (string key in message.TextureKey)
			{
				messageDO.TextureKeys.Add(key);
			}

			foreach (string data in message.Data)
			{
				messageDO.Data.Add(data);
			}

			foreach (Protos.GuaranteeMessage guaranteeMessage in message.GuaranteeMessage)
			{
				GuaranteeDO guaranteeMessageDO = new GuaranteeDO()
				{
					IconKey = guaranteeMessage.IconKey,
					IconDescriptionKey = guaranteeMessage.IconDescriptionKey,
				};
				messageDO.Guarantees.Add(guaranteeMessageDO);
			}

			// Each claim overwrites ClaimItem, so when a message lists several claims only the
			// last one is kept and checked below.
			foreach (Protos.Claim claim in message.Claim)
			{
				ClaimDO claimDO = new ClaimDO()
				{
					Quantity = claim.Quantity,
					Claimed = claim.Claimed,
					Param = claim.Param,
					ItemType = claim.Type,
				};

				// For key and voucher claims, Param names a definition whose InventoryId replaces
				// ItemType and whose LargeIcon replaces the message's SummaryThumb. A missing or
				// unknown Param logs an error and keeps the raw type. Other types are only checked
				// against CurrencyEnum, and the claim is kept even when the type is undefined.
				if (claim.Type == (int) Protos.CurrencyType.NEXUSKEY)
				{
					if (!string.IsNullOrEmpty(claim.Param))
					{
						NexusKeyDefinitionDO nexusKeyDef = _domain.NexusKeyDefinitions.GetKeyDefinition(claim.Param);
						if (nexusKeyDef != null)
						{
							claimDO.ItemType = nexusKeyDef.InventoryId;
							messageDO.SummaryThumb = nexusKeyDef.LargeIcon;
						}
						else
						{
							this.LogError($"Newsfeed claim is using an invalid param. Type {claim.Type}. Param {claim.Param}");
						}
					}
					else
					{
						this.LogError($"Newsfeed claim was missing param when the type required one. Type {claim.Type}.");
					}
				}
				else if (claim.Type == (int)Protos.CurrencyType.PACKVOUCHER)
				{
					if (!string.IsNullOrEmpty(claim.Param))
					{
						PackVoucherDefinitionDO voucherDef =
							_domain.PackVoucherDefinitions.GetVoucherDefinition(claim.Param);
						if (voucherDef != null)
						{
							claimDO.ItemType = voucherDef.InventoryId;
							messageDO.SummaryThumb = voucherDef.LargeIcon;
						}
						else
						{
							this.LogError($"Newsfeed claim is using an invalid param. Type {claim.Type}. Param {claim.Param}");
						}
					}
					else
					{
						this.LogError($"Newsfeed claim was missing param when the type required one. Type {claim.Type}.");
					}
				}
				else if (!Enum.IsDefined(typeof(CurrencyEnum), claim.Type))
				{
					this.LogError($"Unknown Newsfeed Claim award type. Type {claim.Type}.");
				}

				messageDO.ClaimItem = claimDO;
			}

			// do not display claimed messages
			if (messageDO.ClaimItem != null && messageDO.ClaimItem.Claimed)
			{
				continue;
			}

			foreach (Protos.InterstitialParam interstitialParam in message.Param)
			{
				// Keys are parsed to InterstitialParamKey, and unrecognised ones fall back to
				// UNKNOWN. Several unknown keys therefore share one entry, and the last value
				// wins.
				messageDO.Params[EnumUtil.Parse(interstitialParam.Key, InterstitialParamKey.UNKNOWN)] = interstitialParam.Value;
			}

			// backwards compatibility check
			// If the message has no defined interstitial-type,
			// attempt to determine it, log a warning and 
			// assign it a default interstitial-type
			if (message.InterstitialType.Count == 0)
			{
				// If this is the Ally-code interstitial, set it as such
				if (message.MessageType == InterstitialMessageDO.ALLY_CODE_MESSAGE_TYPE)
				{
					messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.ALLY_CODE);
				}
				else
				{
					// Each fallback logs a warning. MAIN_SCREEN, PVE_MAP_SCREEN, PVE_HUB and
					// NEXUS_EVENT all map to CHALLENGE, so a message whose Link string failed to
					// parse ends up as CHALLENGE by way of MAIN_SCREEN.
					switch (messageDO.Link)
					{
						case InterstitialLink.GEM_STORE:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of GEM_PROMO");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.GEM_PROMO);
							break;
						case InterstitialLink.UNIT_STORE:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of PACK_PROMO");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.PACK_PROMO);
							break;
						case InterstitialLink.PVE_MAP_SCREEN:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of CHALLENGE");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE);
							break;
						case InterstitialLink.PVP_EVENT_SCREEN:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of PVP_EVENT");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT);
							break;
						case InterstitialLink.MAIN_SCREEN:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of CHALLENGE");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE);
							break;
						case InterstitialLink.PVE_HUB:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of CHALLENGE");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE);
							break;
						case InterstitialLink.NEXUS_EVENT:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of CHALLENGE");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.CHALLENGE);
							break;
						case InterstitialLink.RUNE_STORE:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of RUNE_STORE");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.RUNE_PROMO);
							break;
						default:
							this.LogWarning("Message ID " + message.Id + " was not setup with an interstitial-type, assigning behavior of DEFAULT");
							messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.DEFAULT);
							break;
					}
				}
			}
			else
			{
				// Types are added in the order listed. An undefined value is replaced by DEFAULT
				// rather than dropped, so a list holding one valid type and one unknown value
				// yields that type plus DEFAULT.
				foreach (int interstitialType in message.InterstitialType)
				{
					if (Enum.IsDefined(typeof(InterstitialMessageDO.InterstitialTypesEnum), interstitialType))
					{
						messageDO.AddInterstitialType((InterstitialMessageDO.InterstitialTypesEnum)interstitialType);
					}
					else
					{
						// If an interstitial-type is not strongly typed, log an error and assign it
						// To be safe we will have it be the DEFAULT behavior, since we don't know what it is
						this.LogError("Message ID: " + messageDO.Id + " contains invalid InterstitialType: " + interstitialType);
						messageDO.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.DEFAULT);
					}
				}
			}

			// Limit the number of LEARNING interstitials.
			// If we've hit the maximum number of learning messages 
			// then don't add anymore.
			// Note: Messages without an interstitial-type defined on them will default to a
			//   newsfeed interstitial
			if (messageDO.IsNewsfeedMessage())
			{
				// Messages dropped earlier as hidden or claimed do not count toward the cap. With
				// maxNumberShown 2, the third newsfeed message is skipped, while messages of other
				// types still pass.
				if (maxNumberShown > 0 && numLearningMessages >= maxNumberShown)
				{
					continue;
				}
				else
				{
					numLearningMessages++;
				}
			}

			// Announcement content is copied only for the two announcement types. If the content
			// is empty, an error is logged, but the message is still added.
			if (messageDO.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT ||
			    messageDO.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT_V2)
			{
				if(message.AnnouncementContent.Count == 0)
				{
					this.LogError("No content provided for announcement " + messageDO.Id);
				}
				else
				{
					foreach (var announcement in message.AnnouncementContent)
					{
						messageDO.AnnouncementContent.Add(new InterstitialMessageDO.AnnouncementElement()
						{
							type = announcement.Type,
							data = announcement.Data,
							listData = announcement.ListData,
							modifier = announcement.Modifier
						});
					}
				}
			}

			// Handle "featured" deal-type setup
			// NOTE: DEPRECATED. Use the simple deal smart object instead.
			if (messageDO.UseFeaturedPackSmartObjectLegacy())
			{

				// Overrides the empty HeaderKey set at conversion.
				messageDO.HeaderKey	  = InterstitialMessageService.defaultBulkDealKey;
			}

			// Warnings are only logged; the message is added either way.
			messageDO.LogValidationWarnings();

			_domain.InterstitialMessages.InterstitialMessages.Add(messageDO);

			// An ExpireTime of 0 means the message never expires. Expired messages are still
			// added; they just cannot count as the featured one.
			bool isExpired = messageDO.ExpireTime != 0 && messageDO.ExpireTime <= _domain.DeviceInfo.ServerAdjustedCurrentTime;
			if (messageDO.Featured && !isExpired && messageDO.IsNewsfeedMessage())
			{
				hasFeatured = true;
			}
		}

		// If we do not receive a featured message from the server. Highlight the first unexpired
		// message anyway. We only want to do this for learning messages.
		if (!hasFeatured && _domain.InterstitialMessages.InterstitialMessages.Count > 0)
		{
			// Picks the first unexpired newsfeed message in list order; if none qualifies, no
			// message is featured.
			foreach (InterstitialMessageDO message in _domain.InterstitialMessages.InterstitialMessages)
			{
				bool isExpired = message.ExpireTime != 0 && message.ExpireTime <= _domain.DeviceInfo.ServerAdjustedCurrentTime;
				if (!isExpired && message.IsNewsfeedMessage())
				{
					message.Featured = true;
					this.LogWarning("No featured newsfeed item specified, forcing item " + message.Id + " to be featured");
					break;
				}
			}
		}

		// The static event is null when nothing has subscribed.
		if (InterstitialMessageService.OnUpdateDomain != null)
		{
			InterstitialMessageService.OnUpdateDomain();
		}
	}

	~InterstitialMessageService()
	{
		updateDomainHook = (a, b, e) => {};
	}

	public void Call(ServiceActions serviceActions, Protos.InterstitialMessageRequest request)
	{
		Start(serviceActions, request);
	}

	/// <summary>
	/// Always returns true here; if it returned false, Start would report success without any
	/// network call or domain update.
	/// </summary>
	private Func<bool> useServerHook = () => {return true;};

	private void Start(ServiceActions serviceActions, Protos.InterstitialMessageRequest request)
	{
		// Reset before the in-flight check, so it also happens on a call that is then ignored.
		retryCount = 0;
		// A call made while a request is in flight is dropped; its serviceActions are not stored,
		// and its callbacks never run.
		if (requestTask != null)
		{
			return;
		}
		
		actions = serviceActions;

		if (useServerHook())
		{
			originalRequest = request;
			// The RPC also receives serviceActions directly; the task's events then drive the
			// handlers below.
			requestTask = PlayerRpc.InterstitialMessage(request, serviceActions);
			requestTask.Succeeded += Succeeded;
			requestTask.Failed += Failed;
			requestTask.Completed += Completed;
		}
		else
		{
			ImmediatelySucceeded();
		}
	}

	/// <summary>
	/// The domain is updated before the caller's success callback runs, so the callback sees the
	/// new list.
	/// </summary>
	private void Succeeded(PlayerRpc.InterstitialMessageResponseTask response)
	{
		updateDomainHook(originalRequest, response.Result, response.ResultBytes);
		actions.Succeeded();
	}

	/// <summary>
	/// Uses the injected handler when one is set and otherwise resolves one from the Injector. The
	/// handler calls RetrySucceeded to resend or RetryFailed to give up.
	/// </summary>
	private void Failed(PlayerRpc.InterstitialMessageResponseTask response)
	{
		(_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>()).HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
	}

	/// <summary>
	/// Resends the stored request with the same callbacks.
	/// </summary>
	private void RetrySucceeded()
	{
		retryCount = 0;
		Start(actions, originalRequest);
	}

	private void RetryFailed(string message)
	{
		actions.Failed(message);
	}
	
	/// <summary>
	/// Unsubscribes and clears requestTask before calling the caller's completion callback, so that
	/// callback can start a new request through Call.
	/// </summary>
	private void Completed(PlayerRpc.InterstitialMessageResponseTask response)
	{
		
		Action completed = actions.Completed;
		requestTask.Succeeded -= Succeeded;
		requestTask.Failed -= Failed;
		requestTask.Completed -= Completed;
		requestTask = null;
		completed();
	}

	/// <summary>
	/// Used when the server is skipped: success and completion both fire at once, without touching
	/// the domain.
	/// </summary>
	private void ImmediatelySucceeded()
	{
		actions.Succeeded();
		ImmediatelyCompleted();
	}

	private void ImmediatelyCompleted()
	{
		// Captured before actions is cleared, since the callback is invoked afterwards.
		Action completed = actions.Completed;
		requestTask = null;
		actions = null;
		completed();
	}

	public delegate bool ReturnsBoolDelegate();
}
