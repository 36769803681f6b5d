/// <summary>
/// The precompiled protobuf-net model of the game's messages. Each known type has a key (its
/// place in the table below), and Serialize and Deserialize hand a message of that key to its
/// Write and Read pair in the pieces of this class. Use it as a TypeModel:
/// new GameSerializer().Serialize(stream, message) and
/// (T)new GameSerializer().Deserialize(stream, null, typeof(T)).
/// </summary>
public sealed partial class GameSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Every message and enum that has a Write and Read pair; a type's key is its index here.
  /// </summary>
  private static readonly global::System.Type[] knownTypes = new global::System.Type[]
  {
    typeof(global::Protos.AcceptJoinRequest),
    typeof(global::Protos.AcceptJoinResponse),
    typeof(global::Protos.Achievement),
    typeof(global::Protos.AchievementResponse),
    typeof(global::Protos.Ally),
    typeof(global::Protos.AllyChangeRequest),
    typeof(global::Protos.AllyChangeResponse),
    typeof(global::Protos.AllyList),
    typeof(global::Protos.AllyListRequest),
    typeof(global::Protos.AllyListResponse),
    typeof(global::Protos.ApplyRunesRequest),
    typeof(global::Protos.ApplyRunesResponse),
    typeof(global::Protos.ArchetypeDef),
    typeof(global::Protos.ArchetypeSlot),
    typeof(global::Protos.AssignGearRequest),
    typeof(global::Protos.AssignGearResponse),
    typeof(global::Protos.AttackRange),
    typeof(global::Protos.AuthFacebookRequest),
    typeof(global::Protos.AuthFacebookResponse),
    typeof(global::Protos.AuthGameCenterRequest),
    typeof(global::Protos.AuthGameCenterResponse),
    typeof(global::Protos.AuthGoogleRequest),
    typeof(global::Protos.AuthGoogleResponse),
    typeof(global::Protos.AuthGuestRequest),
    typeof(global::Protos.AuthGuestResponse),
    typeof(global::Protos.AuthLogoutRequest),
    typeof(global::Protos.AuthLogoutResponse),
    typeof(global::Protos.BattleAction),
    typeof(global::Protos.BattleEnvironment),
    typeof(global::Protos.BattleHistoryRequest),
    typeof(global::Protos.BattleHistoryResponse),
    typeof(global::Protos.BattleRecord),
    typeof(global::Protos.BattleReplay),
    typeof(global::Protos.BattleReplayRequest),
    typeof(global::Protos.BattleReplayResponse),
    typeof(global::Protos.BattleRequest),
    typeof(global::Protos.BattleResponse),
    typeof(global::Protos.BattleResult),
    typeof(global::Protos.BattleTip),
    typeof(global::Protos.BattleTipLink),
    typeof(global::Protos.BindOption),
    typeof(global::Protos.BulletPoint),
    typeof(global::Protos.BuySquadSlotRequest),
    typeof(global::Protos.BuySquadSlotResponse),
    typeof(global::Protos.CategoryFilter),
    typeof(global::Protos.ChangeSettingsRequest),
    typeof(global::Protos.ChangeSettingsResponse),
    typeof(global::Protos.Claim),
    typeof(global::Protos.ClaimAchievementRequest),
    typeof(global::Protos.ClaimAllyCodeIncentiveRequest),
    typeof(global::Protos.ClaimAllyCodeIncentiveResponse),
    typeof(global::Protos.ClaimAllyGiftRequest),
    typeof(global::Protos.ClaimAllyGiftResponse),
    typeof(global::Protos.ClaimDelayedPurchaseRequest),
    typeof(global::Protos.ClaimDelayedPurchaseResponse),
    typeof(global::Protos.ClaimFacebookLinkIncentiveRequest),
    typeof(global::Protos.ClaimFacebookLinkIncentiveResponse),
    typeof(global::Protos.ClaimGameEventRewardRequest),
    typeof(global::Protos.ClaimGameEventRewardResponse),
    typeof(global::Protos.ClaimGuildEventRewardRequest),
    typeof(global::Protos.ClaimGuildEventRewardResponse),
    typeof(global::Protos.ClaimProvingGroundsRewardRequest),
    typeof(global::Protos.ClaimProvingGroundsRewardResponse),
    typeof(global::Protos.ClaimRequest),
    typeof(global::Protos.ClaimResponse),
    typeof(global::Protos.ClientLog),
    typeof(global::Protos.ClientLogRequest),
    typeof(global::Protos.ClientLogResponse),
    typeof(global::Protos.ClientSpecs),
    typeof(global::Protos.ConfigEntry),
    typeof(global::Protos.ConnectedPlatforms),
    typeof(global::Protos.ConsumeProgressionTable),
    typeof(global::Protos.ConsumeUnitsRequest),
    typeof(global::Protos.ConsumeUnitsResponse),
    typeof(global::Protos.CraftRunesRequest),
    typeof(global::Protos.CraftRunesResponse),
    typeof(global::Protos.CreateGuildRequest),
    typeof(global::Protos.CreateGuildResponse),
    typeof(global::Protos.EventPlayer),
    typeof(global::Protos.EvoUpgradeUnitRequest),
    typeof(global::Protos.EvoUpgradeUnitResponse),
    typeof(global::Protos.FacebookAllyRequest),
    typeof(global::Protos.FacebookAllyResponse),
    typeof(global::Protos.Filter),
    typeof(global::Protos.FinalizeFacebookAlliancesRequest),
    typeof(global::Protos.FinalizeFacebookAlliancesResponse),
    typeof(global::Protos.FlushSwrveCacheRequest),
    typeof(global::Protos.FlushSwrveCacheResponse),
    typeof(global::Protos.FortifyData),
    typeof(global::Protos.FortifyDataRarity),
    typeof(global::Protos.FortifySlot),
    typeof(global::Protos.FortifySlotInput),
    typeof(global::Protos.FortifyUnitRequest),
    typeof(global::Protos.FortifyUnitResponse),
    typeof(global::Protos.Gallery),
    typeof(global::Protos.GalleryEntry),
    typeof(global::Protos.GameChanger),
    typeof(global::Protos.GameChangerEffect),
    typeof(global::Protos.GameDataRequest),
    typeof(global::Protos.GameDataResponse),
    typeof(global::Protos.GameEventRequest),
    typeof(global::Protos.GameEventResponse),
    typeof(global::Protos.Gear),
    typeof(global::Protos.GearDef),
    typeof(global::Protos.GearResponseCode),
    typeof(global::Protos.GetGuildByNameRequest),
    typeof(global::Protos.GetGuildSearchResponse),
    typeof(global::Protos.GetKeysCheatRequest),
    typeof(global::Protos.GetKeysCheatResponse),
    typeof(global::Protos.GetRecommendedGuildsRequest),
    typeof(global::Protos.GetRosterRequest),
    typeof(global::Protos.GetRosterResponse),
    typeof(global::Protos.GetRunesRequest),
    typeof(global::Protos.GetRunesResponse),
    typeof(global::Protos.GetVouchersCheatRequest),
    typeof(global::Protos.GetVouchersCheatResponse),
    typeof(global::Protos.Gift),
    typeof(global::Protos.GuaranteeMessage),
    typeof(global::Protos.GuildData),
    typeof(global::Protos.GuildEventMessage),
    typeof(global::Protos.GuildEventMessageParam),
    typeof(global::Protos.GuildIcon),
    typeof(global::Protos.GuildInfoRequest),
    typeof(global::Protos.GuildInfoResponse),
    typeof(global::Protos.GuildMember),
    typeof(global::Protos.GuildMessagesRequest),
    typeof(global::Protos.GuildMessagesResponse),
    typeof(global::Protos.GuildPendingJoinRequest),
    typeof(global::Protos.GuildPlayerChat),
    typeof(global::Protos.GuildRank),
    typeof(global::Protos.GuildResponseCode),
    typeof(global::Protos.GuildStatus),
    typeof(global::Protos.HelpRequest),
    typeof(global::Protos.HelpResponse),
    typeof(global::Protos.HighlightColor),
    typeof(global::Protos.IncreaseSquadLevelRequest),
    typeof(global::Protos.Initiative),
    typeof(global::Protos.InterstitialAnnouncementContent),
    typeof(global::Protos.InterstitialLinkTyped),
    typeof(global::Protos.InterstitialMessage),
    typeof(global::Protos.InterstitialMessageRequest),
    typeof(global::Protos.InterstitialMessageResponse),
    typeof(global::Protos.InterstitialParam),
    typeof(global::Protos.Inventory),
    typeof(global::Protos.InventoryDelta),
    typeof(global::Protos.InventoryItem),
    typeof(global::Protos.JoinGuildRequest),
    typeof(global::Protos.JoinGuildResponse),
    typeof(global::Protos.Key),
    typeof(global::Protos.Leaderboard),
    typeof(global::Protos.LeaderboardPlayer),
    typeof(global::Protos.LeaderboardRequest),
    typeof(global::Protos.LeaderboardResponse),
    typeof(global::Protos.LeaveGuildRequest),
    typeof(global::Protos.LeaveGuildResponse),
    typeof(global::Protos.LinkFacebookRequest),
    typeof(global::Protos.LinkFacebookResponse),
    typeof(global::Protos.LoadingScreen),
    typeof(global::Protos.LocalizationBundleRequest),
    typeof(global::Protos.LocalizationBundleResponse),
    typeof(global::Protos.LossOffer),
    typeof(global::Protos.MapStatus),
    typeof(global::Protos.MatchMakingRequest),
    typeof(global::Protos.MatchMakingResponse),
    typeof(global::Protos.MatchedPlayer),
    typeof(global::Protos.MetadataRequest),
    typeof(global::Protos.MetadataResponse),
    typeof(global::Protos.NexusMapEvent),
    typeof(global::Protos.NexusMapStatus),
    typeof(global::Protos.NexusNodeStatus),
    typeof(global::Protos.Node),
    typeof(global::Protos.NodePosition),
    typeof(global::Protos.ObservedGuildInfo),
    typeof(global::Protos.Offer),
    typeof(global::Protos.PVEAward),
    typeof(global::Protos.PVESquadRequest),
    typeof(global::Protos.PVESquadResponse),
    typeof(global::Protos.PVEStatus),
    typeof(global::Protos.PVEStatusRequest),
    typeof(global::Protos.PVEStatusResponse),
    typeof(global::Protos.PVPEvent),
    typeof(global::Protos.PVPEventAward),
    typeof(global::Protos.PackCounter),
    typeof(global::Protos.PayToContinueRequest),
    typeof(global::Protos.PayToContinueResponse),
    typeof(global::Protos.PingRequest),
    typeof(global::Protos.PingResponse),
    typeof(global::Protos.PlayerFortifiedUnitEvent),
    typeof(global::Protos.PlayerGameEvent),
    typeof(global::Protos.PlayerLevelUpRequest),
    typeof(global::Protos.PlayerLevelUpResponse),
    typeof(global::Protos.PlayerPurchaseEvent),
    typeof(global::Protos.PlayerRequest),
    typeof(global::Protos.PlayerResponse),
    typeof(global::Protos.PlayerUpdateRequest),
    typeof(global::Protos.PlayerUpdateResponse),
    typeof(global::Protos.ProvingGroundsEvent),
    typeof(global::Protos.PurchaseEvent),
    typeof(global::Protos.PurchasedItem),
    typeof(global::Protos.PurgeRosterRequest),
    typeof(global::Protos.PurgeRosterResponse),
    typeof(global::Protos.PveMap),
    typeof(global::Protos.Rank),
    typeof(global::Protos.RankChangeRequest),
    typeof(global::Protos.RankChangeResponse),
    typeof(global::Protos.RawAssetManifest),
    typeof(global::Protos.RawAssetManifestRecord),
    typeof(global::Protos.RefreshTransactionRequest),
    typeof(global::Protos.RefreshTransactionResponse),
    typeof(global::Protos.RemoveFortifyRequest),
    typeof(global::Protos.RemoveFortifyResponse),
    typeof(global::Protos.RemovePlayerRequest),
    typeof(global::Protos.RemovePlayerResponse),
    typeof(global::Protos.RequestEnvelope),
    typeof(global::Protos.ResetMapProgressRequest),
    typeof(global::Protos.ResetMapProgressResponse),
    typeof(global::Protos.ResetPurchaseCounterRequest),
    typeof(global::Protos.ResetPurchaseCounterResponse),
    typeof(global::Protos.ResponseEnvelope),
    typeof(global::Protos.RewardTransactionEvent),
    typeof(global::Protos.RewardedItem),
    typeof(global::Protos.Rune),
    typeof(global::Protos.RuneCraftingMode),
    typeof(global::Protos.RuneCraftingResponseCode),
    typeof(global::Protos.RuneDef),
    typeof(global::Protos.SellGearRequest),
    typeof(global::Protos.SellGearResponse),
    typeof(global::Protos.SendAllyGiftRequest),
    typeof(global::Protos.SendAllyGiftResponse),
    typeof(global::Protos.SetAllowPushNotificationsRequest),
    typeof(global::Protos.SetAllowPushNotificationsResponse),
    typeof(global::Protos.SetEarlyFeatureAccessRequest),
    typeof(global::Protos.SetEarlyFeatureAccessResponse),
    typeof(global::Protos.ShareIncentiveRequest),
    typeof(global::Protos.ShareIncentiveResponse),
    typeof(global::Protos.ShareType),
    typeof(global::Protos.ShowroomItem),
    typeof(global::Protos.Squad),
    typeof(global::Protos.SquadCell),
    typeof(global::Protos.SquadMaxLevelUpRequest),
    typeof(global::Protos.SquadMaxLevelUpResponse),
    typeof(global::Protos.Store),
    typeof(global::Protos.StoreItem),
    typeof(global::Protos.StoreRequest),
    typeof(global::Protos.StoreResponse),
    typeof(global::Protos.StoreTransactionRequest),
    typeof(global::Protos.StoreTransactionResponse),
    typeof(global::Protos.Target),
    typeof(global::Protos.TutorialMessage),
    typeof(global::Protos.Unit),
    typeof(global::Protos.UnitBattleData),
    typeof(global::Protos.UnitDef),
    typeof(global::Protos.UnitEquippedRune),
    typeof(global::Protos.UnlockFullCodexRequest),
    typeof(global::Protos.UnlockFullCodexResponse),
    typeof(global::Protos.UnlockNexusEventRequest),
    typeof(global::Protos.UnlockNexusEventResponse),
    typeof(global::Protos.UpdateFtueStateRequest),
    typeof(global::Protos.UpdateFtueStateResponse),
    typeof(global::Protos.UpdateSquadRequest),
    typeof(global::Protos.UpdateSquadResponse),
    typeof(global::Protos.Voucher),
    typeof(global::Protos.XpTable),
    typeof(global::Protos.XpTableRow)
  };

  /// <summary>
  /// Built once, on first use of the class, as the reverse of knownTypes, mapping each listed type
  /// to its index. It must stay below knownTypes in this file. Static field initializers run in
  /// text order, so if this line moved above the array, IndexKnownTypes would read a null array and
  /// the type initializer would throw.
  /// </summary>
  private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> knownKeys = IndexKnownTypes();

  /// <summary>
  /// Walks knownTypes from the front and records each type with its position, so the dictionary is
  /// the exact inverse of the array. knownTypes[4] is Protos.Ally, so the entry for
  /// typeof(Protos.Ally) holds 4. The last entry, Protos.XpTableRow, holds 263.
  /// </summary>
  private static global::System.Collections.Generic.Dictionary<global::System.Type, int> IndexKnownTypes()
  {
    // Keyed by Type with default equality, so a lookup matches only the exact Type object that was
    // listed. A type derived from a listed message, or any type absent from the array, has no
    // entry.
    global::System.Collections.Generic.Dictionary<global::System.Type, int> keys = new global::System.Collections.Generic.Dictionary<global::System.Type, int>();
    // Add is used here, not the indexer. A type listed twice makes Add throw ArgumentException,
    // which surfaces as a TypeInitializationException the first time GameSerializer is touched.
    // With the indexer, the later position would silently overwrite the earlier one.
    for (int i = 0; i < knownTypes.Length; i++)
      keys.Add(knownTypes[i], i);
    // Nothing in this class writes to the dictionary after this returns. From here on it is only
    // read through TryGetValue, so its contents stay fixed for the life of the process.
    return keys;
  }

  /// <summary>
  /// The key of a known type, or -1 for a type this model does not hold.
  /// </summary>
  protected override int GetKeyImpl(global::System.Type key)
  {
    // Receives the index from TryGetValue. On a miss it is left at 0, which is also a real key, so
    // the conditional below decides the result, not this value.
    int index;
    // A single hash lookup rather than a scan of the 264 entries. typeof(Protos.XpTableRow) gives
    // 263, typeof(Protos.Ally) gives 4, and typeof(string) gives -1. A null key makes TryGetValue
    // throw ArgumentNullException. Because only exact types match, an instance of a class derived
    // from a listed message does not get its base type's key from this method.
    return knownKeys.TryGetValue(key, out index) ? index : -1;
  }

  /// <summary>
  /// Writes one object whose key GetKeyImpl has already resolved. This method does no lookup of its
  /// own and relies on key and obj agreeing. Each case casts obj to the type at that position in
  /// knownTypes and passes it with dest to a Write overload. C# picks that overload at compile time
  /// from the static type of the cast.
  /// </summary>
  protected override void Serialize(int key, object obj, global::ProtoBuf.ProtoWriter dest)
  {
    // Case N must name the type at knownTypes[N], so the array and both switches hold one list
    // three times. The array is in ordinal name order, so a new type placed in its sorted spot
    // moves every later type up by one. Every later case here and in Deserialize must then be
    // renumbered, or a key casts to its neighbour's type and throws InvalidCastException. A key
    // with no case, such as -1, leaves the switch and nothing is written.
    switch (key)
    {
      // Key 0, the first array entry. For a reference type the cast lets a null obj through, so
      // Write is called with null instead of this method throwing. An obj of an unrelated type
      // throws InvalidCastException before anything reaches dest.
      case 0: Write((global::Protos.AcceptJoinRequest)obj, dest); return;
      case 1: Write((global::Protos.AcceptJoinResponse)obj, dest); return;
      case 2: Write((global::Protos.Achievement)obj, dest); return;
      case 3: Write((global::Protos.AchievementResponse)obj, dest); return;
      // Key 4 is the index GetKeyImpl returns for typeof(Protos.Ally). This case casts back to
      // that same type, so a lookup followed by this dispatch always lands on the Write overload
      // for the type that was looked up.
      case 4: Write((global::Protos.Ally)obj, dest); return;
      case 5: Write((global::Protos.AllyChangeRequest)obj, dest); return;
      case 6: Write((global::Protos.AllyChangeResponse)obj, dest); return;
      case 7: Write((global::Protos.AllyList)obj, dest); return;
      case 8: Write((global::Protos.AllyListRequest)obj, dest); return;
      case 9: Write((global::Protos.AllyListResponse)obj, dest); return;
      case 10: Write((global::Protos.ApplyRunesRequest)obj, dest); return;
      case 11: Write((global::Protos.ApplyRunesResponse)obj, dest); return;
      case 12: Write((global::Protos.ArchetypeDef)obj, dest); return;
      case 13: Write((global::Protos.ArchetypeSlot)obj, dest); return;
      case 14: Write((global::Protos.AssignGearRequest)obj, dest); return;
      case 15: Write((global::Protos.AssignGearResponse)obj, dest); return;
      case 16: Write((global::Protos.AttackRange)obj, dest); return;
      case 17: Write((global::Protos.AuthFacebookRequest)obj, dest); return;
      case 18: Write((global::Protos.AuthFacebookResponse)obj, dest); return;
      case 19: Write((global::Protos.AuthGameCenterRequest)obj, dest); return;
      case 20: Write((global::Protos.AuthGameCenterResponse)obj, dest); return;
      case 21: Write((global::Protos.AuthGoogleRequest)obj, dest); return;
      case 22: Write((global::Protos.AuthGoogleResponse)obj, dest); return;
      case 23: Write((global::Protos.AuthGuestRequest)obj, dest); return;
      case 24: Write((global::Protos.AuthGuestResponse)obj, dest); return;
      case 25: Write((global::Protos.AuthLogoutRequest)obj, dest); return;
      case 26: Write((global::Protos.AuthLogoutResponse)obj, dest); return;
      case 27: Write((global::Protos.BattleAction)obj, dest); return;
      case 28: Write((global::Protos.BattleEnvironment)obj, dest); return;
      case 29: Write((global::Protos.BattleHistoryRequest)obj, dest); return;
      case 30: Write((global::Protos.BattleHistoryResponse)obj, dest); return;
      case 31: Write((global::Protos.BattleRecord)obj, dest); return;
      case 32: Write((global::Protos.BattleReplay)obj, dest); return;
      case 33: Write((global::Protos.BattleReplayRequest)obj, dest); return;
      case 34: Write((global::Protos.BattleReplayResponse)obj, dest); return;
      case 35: Write((global::Protos.BattleRequest)obj, dest); return;
      // Keys 35 to 37 show the array's ordinal order. BattleRequest comes before BattleResponse
      // because q sorts before s, and BattleResponse comes before BattleResult because p sorts
      // before u. Any new type is placed by the same character comparison.
      case 36: Write((global::Protos.BattleResponse)obj, dest); return;
      case 37: Write((global::Protos.BattleResult)obj, dest); return;
      case 38: Write((global::Protos.BattleTip)obj, dest); return;
      // Deserialize replaces a null obj with default for this key; this cast has no such branch.
      // If the type is a value type, a null obj makes the unboxing here throw
      // NullReferenceException before Write runs.
      case 39: Write((global::Protos.BattleTipLink)obj, dest); return;
      // Key 40 is the second key that Deserialize guards against null. The guard only matters when
      // the type is a value type; for a reference type default is null anyway. So if a type
      // changes between class and value type, the pattern in both switches should be checked
      // together.
      case 40: Write((global::Protos.BindOption)obj, dest); return;
      case 41: Write((global::Protos.BulletPoint)obj, dest); return;
      case 42: Write((global::Protos.BuySquadSlotRequest)obj, dest); return;
      case 43: Write((global::Protos.BuySquadSlotResponse)obj, dest); return;
      case 44: Write((global::Protos.CategoryFilter)obj, dest); return;
      case 45: Write((global::Protos.ChangeSettingsRequest)obj, dest); return;
      case 46: Write((global::Protos.ChangeSettingsResponse)obj, dest); return;
      // Key 47, Claim, comes before the other types whose names start with Claim (48 to 64). In
      // ordinal order, a name that is a prefix of another name sorts first.
      case 47: Write((global::Protos.Claim)obj, dest); return;
      case 48: Write((global::Protos.ClaimAchievementRequest)obj, dest); return;
      case 49: Write((global::Protos.ClaimAllyCodeIncentiveRequest)obj, dest); return;
      case 50: Write((global::Protos.ClaimAllyCodeIncentiveResponse)obj, dest); return;
      case 51: Write((global::Protos.ClaimAllyGiftRequest)obj, dest); return;
      case 52: Write((global::Protos.ClaimAllyGiftResponse)obj, dest); return;
      case 53: Write((global::Protos.ClaimDelayedPurchaseRequest)obj, dest); return;
      case 54: Write((global::Protos.ClaimDelayedPurchaseResponse)obj, dest); return;
      case 55: Write((global::Protos.ClaimFacebookLinkIncentiveRequest)obj, dest); return;
      case 56: Write((global::Protos.ClaimFacebookLinkIncentiveResponse)obj, dest); return;
      case 57: Write((global::Protos.ClaimGameEventRewardRequest)obj, dest); return;
      case 58: Write((global::Protos.ClaimGameEventRewardResponse)obj, dest); return;
      case 59: Write((global::Protos.ClaimGuildEventRewardRequest)obj, dest); return;
      case 60: Write((global::Protos.ClaimGuildEventRewardResponse)obj, dest); return;
      case 61: Write((global::Protos.ClaimProvingGroundsRewardRequest)obj, dest); return;
      case 62: Write((global::Protos.ClaimProvingGroundsRewardResponse)obj, dest); return;
      case 63: Write((global::Protos.ClaimRequest)obj, dest); return;
      case 64: Write((global::Protos.ClaimResponse)obj, dest); return;
      case 65: Write((global::Protos.ClientLog)obj, dest); return;
      case 66: Write((global::Protos.ClientLogRequest)obj, dest); return;
      case 67: Write((global::Protos.ClientLogResponse)obj, dest); return;
      case 68: Write((global::Protos.ClientSpecs)obj, dest); return;
      case 69: Write((global::Protos.ConfigEntry)obj, dest); return;
      case 70: Write((global::Protos.ConnectedPlatforms)obj, dest); return;
      case 71: Write((global::Protos.ConsumeProgressionTable)obj, dest); return;
      case 72: Write((global::Protos.ConsumeUnitsRequest)obj, dest); return;
      case 73: Write((global::Protos.ConsumeUnitsResponse)obj, dest); return;
      case 74: Write((global::Protos.CraftRunesRequest)obj, dest); return;
      case 75: Write((global::Protos.CraftRunesResponse)obj, dest); return;
      case 76: Write((global::Protos.CreateGuildRequest)obj, dest); return;
      case 77: Write((global::Protos.CreateGuildResponse)obj, dest); return;
      case 78: Write((global::Protos.EventPlayer)obj, dest); return;
      case 79: Write((global::Protos.EvoUpgradeUnitRequest)obj, dest); return;
      case 80: Write((global::Protos.EvoUpgradeUnitResponse)obj, dest); return;
      case 81: Write((global::Protos.FacebookAllyRequest)obj, dest); return;
      case 82: Write((global::Protos.FacebookAllyResponse)obj, dest); return;
      case 83: Write((global::Protos.Filter)obj, dest); return;
      case 84: Write((global::Protos.FinalizeFacebookAlliancesRequest)obj, dest); return;
      case 85: Write((global::Protos.FinalizeFacebookAlliancesResponse)obj, dest); return;
      case 86: Write((global::Protos.FlushSwrveCacheRequest)obj, dest); return;
      case 87: Write((global::Protos.FlushSwrveCacheResponse)obj, dest); return;
      case 88: Write((global::Protos.FortifyData)obj, dest); return;
      case 89: Write((global::Protos.FortifyDataRarity)obj, dest); return;
      case 90: Write((global::Protos.FortifySlot)obj, dest); return;
      case 91: Write((global::Protos.FortifySlotInput)obj, dest); return;
      case 92: Write((global::Protos.FortifyUnitRequest)obj, dest); return;
      case 93: Write((global::Protos.FortifyUnitResponse)obj, dest); return;
      case 94: Write((global::Protos.Gallery)obj, dest); return;
      case 95: Write((global::Protos.GalleryEntry)obj, dest); return;
      case 96: Write((global::Protos.GameChanger)obj, dest); return;
      case 97: Write((global::Protos.GameChangerEffect)obj, dest); return;
      case 98: Write((global::Protos.GameDataRequest)obj, dest); return;
      case 99: Write((global::Protos.GameDataResponse)obj, dest); return;
      case 100: Write((global::Protos.GameEventRequest)obj, dest); return;
      case 101: Write((global::Protos.GameEventResponse)obj, dest); return;
      case 102: Write((global::Protos.Gear)obj, dest); return;
      case 103: Write((global::Protos.GearDef)obj, dest); return;
      // Key 104 is guarded in Deserialize like keys 39 and 40. The guarded keys past 100 are 104,
      // 129 to 131, 136, 138, 149, 222, 223 and 235. Every other case in both switches is a plain
      // cast.
      case 104: Write((global::Protos.GearResponseCode)obj, dest); return;
      case 105: Write((global::Protos.GetGuildByNameRequest)obj, dest); return;
      case 106: Write((global::Protos.GetGuildSearchResponse)obj, dest); return;
      case 107: Write((global::Protos.GetKeysCheatRequest)obj, dest); return;
      case 108: Write((global::Protos.GetKeysCheatResponse)obj, dest); return;
      case 109: Write((global::Protos.GetRecommendedGuildsRequest)obj, dest); return;
      case 110: Write((global::Protos.GetRosterRequest)obj, dest); return;
      case 111: Write((global::Protos.GetRosterResponse)obj, dest); return;
      case 112: Write((global::Protos.GetRunesRequest)obj, dest); return;
      case 113: Write((global::Protos.GetRunesResponse)obj, dest); return;
      case 114: Write((global::Protos.GetVouchersCheatRequest)obj, dest); return;
      case 115: Write((global::Protos.GetVouchersCheatResponse)obj, dest); return;
      // Key 116 is a plain cast. An object of any other class, unless derived from this type,
      // throws InvalidCastException here, so a wrong key fails loudly instead of writing the wrong
      // fields.
      case 116: Write((global::Protos.Gift)obj, dest); return;
      case 117: Write((global::Protos.GuaranteeMessage)obj, dest); return;
      case 118: Write((global::Protos.GuildData)obj, dest); return;
      case 119: Write((global::Protos.GuildEventMessage)obj, dest); return;
      case 120: Write((global::Protos.GuildEventMessageParam)obj, dest); return;
      case 121: Write((global::Protos.GuildIcon)obj, dest); return;
      case 122: Write((global::Protos.GuildInfoRequest)obj, dest); return;
      case 123: Write((global::Protos.GuildInfoResponse)obj, dest); return;
      case 124: Write((global::Protos.GuildMember)obj, dest); return;
      case 125: Write((global::Protos.GuildMessagesRequest)obj, dest); return;
      case 126: Write((global::Protos.GuildMessagesResponse)obj, dest); return;
      case 127: Write((global::Protos.GuildPendingJoinRequest)obj, dest); return;
      case 128: Write((global::Protos.GuildPlayerChat)obj, dest); return;
      // Keys 129, 130 and 131 are the only three guarded keys in a row. A type inserted between
      // them in the array would split the run and shift these cases and their Deserialize
      // counterparts by one.
      case 129: Write((global::Protos.GuildRank)obj, dest); return;
      case 130: Write((global::Protos.GuildResponseCode)obj, dest); return;
      case 131: Write((global::Protos.GuildStatus)obj, dest); return;
      case 132: Write((global::Protos.HelpRequest)obj, dest); return;
      case 133: Write((global::Protos.HelpResponse)obj, dest); return;
      case 134: Write((global::Protos.HighlightColor)obj, dest); return;
      case 135: Write((global::Protos.IncreaseSquadLevelRequest)obj, dest); return;
      // Key 136 is also guarded in Deserialize. If its type is a value type, the unboxing here
      // copies the boxed value, so Write gets a copy and the caller's box is not touched.
      case 136: Write((global::Protos.Initiative)obj, dest); return;
      case 137: Write((global::Protos.InterstitialAnnouncementContent)obj, dest); return;
      case 138: Write((global::Protos.InterstitialLinkTyped)obj, dest); return;
      case 139: Write((global::Protos.InterstitialMessage)obj, dest); return;
      case 140: Write((global::Protos.InterstitialMessageRequest)obj, dest); return;
      case 141: Write((global::Protos.InterstitialMessageResponse)obj, dest); return;
      case 142: Write((global::Protos.InterstitialParam)obj, dest); return;
      case 143: Write((global::Protos.Inventory)obj, dest); return;
      case 144: Write((global::Protos.InventoryDelta)obj, dest); return;
      case 145: Write((global::Protos.InventoryItem)obj, dest); return;
      case 146: Write((global::Protos.JoinGuildRequest)obj, dest); return;
      case 147: Write((global::Protos.JoinGuildResponse)obj, dest); return;
      // Key 148 is the type named Key. It has nothing to do with the int key parameter, which
      // equals 148 here only because that is the type's position in the array.
      case 148: Write((global::Protos.Key)obj, dest); return;
      case 149: Write((global::Protos.Leaderboard)obj, dest); return;
      case 150: Write((global::Protos.LeaderboardPlayer)obj, dest); return;
      case 151: Write((global::Protos.LeaderboardRequest)obj, dest); return;
      case 152: Write((global::Protos.LeaderboardResponse)obj, dest); return;
      case 153: Write((global::Protos.LeaveGuildRequest)obj, dest); return;
      case 154: Write((global::Protos.LeaveGuildResponse)obj, dest); return;
      case 155: Write((global::Protos.LinkFacebookRequest)obj, dest); return;
      case 156: Write((global::Protos.LinkFacebookResponse)obj, dest); return;
      case 157: Write((global::Protos.LoadingScreen)obj, dest); return;
      case 158: Write((global::Protos.LocalizationBundleRequest)obj, dest); return;
      case 159: Write((global::Protos.LocalizationBundleResponse)obj, dest); return;
      case 160: Write((global::Protos.LossOffer)obj, dest); return;
      case 161: Write((global::Protos.MapStatus)obj, dest); return;
      case 162: Write((global::Protos.MatchMakingRequest)obj, dest); return;
      case 163: Write((global::Protos.MatchMakingResponse)obj, dest); return;
      case 164: Write((global::Protos.MatchedPlayer)obj, dest); return;
      case 165: Write((global::Protos.MetadataRequest)obj, dest); return;
      case 166: Write((global::Protos.MetadataResponse)obj, dest); return;
      case 167: Write((global::Protos.NexusMapEvent)obj, dest); return;
      case 168: Write((global::Protos.NexusMapStatus)obj, dest); return;
      case 169: Write((global::Protos.NexusNodeStatus)obj, dest); return;
      case 170: Write((global::Protos.Node)obj, dest); return;
      case 171: Write((global::Protos.NodePosition)obj, dest); return;
      case 172: Write((global::Protos.ObservedGuildInfo)obj, dest); return;
      case 173: Write((global::Protos.Offer)obj, dest); return;
      // Uppercase letters sort before lowercase ones in ordinal order. So the types starting with
      // PVE and PVP (174 to 181) come before PackCounter at 182, and PveMap falls much later, at
      // 201.
      case 174: Write((global::Protos.PVEAward)obj, dest); return;
      case 175: Write((global::Protos.PVESquadRequest)obj, dest); return;
      case 176: Write((global::Protos.PVESquadResponse)obj, dest); return;
      case 177: Write((global::Protos.PVEStatus)obj, dest); return;
      case 178: Write((global::Protos.PVEStatusRequest)obj, dest); return;
      case 179: Write((global::Protos.PVEStatusResponse)obj, dest); return;
      case 180: Write((global::Protos.PVPEvent)obj, dest); return;
      case 181: Write((global::Protos.PVPEventAward)obj, dest); return;
      case 182: Write((global::Protos.PackCounter)obj, dest); return;
      case 183: Write((global::Protos.PayToContinueRequest)obj, dest); return;
      case 184: Write((global::Protos.PayToContinueResponse)obj, dest); return;
      case 185: Write((global::Protos.PingRequest)obj, dest); return;
      case 186: Write((global::Protos.PingResponse)obj, dest); return;
      case 187: Write((global::Protos.PlayerFortifiedUnitEvent)obj, dest); return;
      case 188: Write((global::Protos.PlayerGameEvent)obj, dest); return;
      case 189: Write((global::Protos.PlayerLevelUpRequest)obj, dest); return;
      case 190: Write((global::Protos.PlayerLevelUpResponse)obj, dest); return;
      case 191: Write((global::Protos.PlayerPurchaseEvent)obj, dest); return;
      case 192: Write((global::Protos.PlayerRequest)obj, dest); return;
      case 193: Write((global::Protos.PlayerResponse)obj, dest); return;
      case 194: Write((global::Protos.PlayerUpdateRequest)obj, dest); return;
      case 195: Write((global::Protos.PlayerUpdateResponse)obj, dest); return;
      case 196: Write((global::Protos.ProvingGroundsEvent)obj, dest); return;
      case 197: Write((global::Protos.PurchaseEvent)obj, dest); return;
      // PurchaseEvent at 197 comes before PurchasedItem at 198. After the shared prefix, uppercase
      // E sorts before lowercase d.
      case 198: Write((global::Protos.PurchasedItem)obj, dest); return;
      case 199: Write((global::Protos.PurgeRosterRequest)obj, dest); return;
      case 200: Write((global::Protos.PurgeRosterResponse)obj, dest); return;
      // Key 201, PveMap, differs from the PVE types at 174 to 179 only in letter case. Lookup by
      // Type never confuses them, but a reorder of the array by hand must keep them apart, or
      // every key in between shifts.
      case 201: Write((global::Protos.PveMap)obj, dest); return;
      case 202: Write((global::Protos.Rank)obj, dest); return;
      case 203: Write((global::Protos.RankChangeRequest)obj, dest); return;
      case 204: Write((global::Protos.RankChangeResponse)obj, dest); return;
      case 205: Write((global::Protos.RawAssetManifest)obj, dest); return;
      case 206: Write((global::Protos.RawAssetManifestRecord)obj, dest); return;
      case 207: Write((global::Protos.RefreshTransactionRequest)obj, dest); return;
      case 208: Write((global::Protos.RefreshTransactionResponse)obj, dest); return;
      case 209: Write((global::Protos.RemoveFortifyRequest)obj, dest); return;
      case 210: Write((global::Protos.RemoveFortifyResponse)obj, dest); return;
      case 211: Write((global::Protos.RemovePlayerRequest)obj, dest); return;
      case 212: Write((global::Protos.RemovePlayerResponse)obj, dest); return;
      // RequestEnvelope is key 213 and ResponseEnvelope is key 218. The four reset types at 214 to
      // 217 sit between them because Req sorts before Rese and Rese sorts before Resp.
      case 213: Write((global::Protos.RequestEnvelope)obj, dest); return;
      case 214: Write((global::Protos.ResetMapProgressRequest)obj, dest); return;
      case 215: Write((global::Protos.ResetMapProgressResponse)obj, dest); return;
      case 216: Write((global::Protos.ResetPurchaseCounterRequest)obj, dest); return;
      case 217: Write((global::Protos.ResetPurchaseCounterResponse)obj, dest); return;
      case 218: Write((global::Protos.ResponseEnvelope)obj, dest); return;
      // Key 219 comes before RewardedItem at 220 because, after the shared prefix Reward,
      // uppercase T sorts before lowercase e.
      case 219: Write((global::Protos.RewardTransactionEvent)obj, dest); return;
      case 220: Write((global::Protos.RewardedItem)obj, dest); return;
      case 221: Write((global::Protos.Rune)obj, dest); return;
      // Keys 222 and 223 are guarded in Deserialize; Rune at 221 and RuneDef at 224 are not.
      // Removing RuneCraftingMode from the array would move every later type down by one, so
      // guarded key 235 would become 234 in both switches.
      case 222: Write((global::Protos.RuneCraftingMode)obj, dest); return;
      case 223: Write((global::Protos.RuneCraftingResponseCode)obj, dest); return;
      case 224: Write((global::Protos.RuneDef)obj, dest); return;
      case 225: Write((global::Protos.SellGearRequest)obj, dest); return;
      case 226: Write((global::Protos.SellGearResponse)obj, dest); return;
      case 227: Write((global::Protos.SendAllyGiftRequest)obj, dest); return;
      case 228: Write((global::Protos.SendAllyGiftResponse)obj, dest); return;
      case 229: Write((global::Protos.SetAllowPushNotificationsRequest)obj, dest); return;
      case 230: Write((global::Protos.SetAllowPushNotificationsResponse)obj, dest); return;
      case 231: Write((global::Protos.SetEarlyFeatureAccessRequest)obj, dest); return;
      case 232: Write((global::Protos.SetEarlyFeatureAccessResponse)obj, dest); return;
      case 233: Write((global::Protos.ShareIncentiveRequest)obj, dest); return;
      case 234: Write((global::Protos.ShareIncentiveResponse)obj, dest); return;
      // Key 235 is the last guarded key. Cases 236 to 263 are plain casts in both switches, so a
      // type added after ShareType needs the default pattern in Deserialize only if its type calls
      // for it.
      case 235: Write((global::Protos.ShareType)obj, dest); return;
      case 236: Write((global::Protos.ShowroomItem)obj, dest); return;
      case 237: Write((global::Protos.Squad)obj, dest); return;
      case 238: Write((global::Protos.SquadCell)obj, dest); return;
      case 239: Write((global::Protos.SquadMaxLevelUpRequest)obj, dest); return;
      case 240: Write((global::Protos.SquadMaxLevelUpResponse)obj, dest); return;
      // Key 241, Store, precedes StoreItem and the other Store types at 242 to 246, for the same
      // prefix reason as Claim at key 47.
      case 241: Write((global::Protos.Store)obj, dest); return;
      case 242: Write((global::Protos.StoreItem)obj, dest); return;
      case 243: Write((global::Protos.StoreRequest)obj, dest); return;
      case 244: Write((global::Protos.StoreResponse)obj, dest); return;
      case 245: Write((global::Protos.StoreTransactionRequest)obj, dest); return;
      case 246: Write((global::Protos.StoreTransactionResponse)obj, dest); return;
      case 247: Write((global::Protos.Target)obj, dest); return;
      case 248: Write((global::Protos.TutorialMessage)obj, dest); return;
      case 249: Write((global::Protos.Unit)obj, dest); return;
      case 250: Write((global::Protos.UnitBattleData)obj, dest); return;
      case 251: Write((global::Protos.UnitDef)obj, dest); return;
      case 252: Write((global::Protos.UnitEquippedRune)obj, dest); return;
      case 253: Write((global::Protos.UnlockFullCodexRequest)obj, dest); return;
      case 254: Write((global::Protos.UnlockFullCodexResponse)obj, dest); return;
      case 255: Write((global::Protos.UnlockNexusEventRequest)obj, dest); return;
      case 256: Write((global::Protos.UnlockNexusEventResponse)obj, dest); return;
      case 257: Write((global::Protos.UpdateFtueStateRequest)obj, dest); return;
      case 258: Write((global::Protos.UpdateFtueStateResponse)obj, dest); return;
      case 259: Write((global::Protos.UpdateSquadRequest)obj, dest); return;
      case 260: Write((global::Protos.UpdateSquadResponse)obj, dest); return;
      case 261: Write((global::Protos.Voucher)obj, dest); return;
      // Key 262 is the second-to-last case. A type added after XpTableRow would get key 264 and
      // needs a new case in this switch and in Deserialize. Without one it would fall through and
      // be silently skipped.
      case 262: Write((global::Protos.XpTable)obj, dest); return;
      // Key 263 is the largest key GetKeyImpl can return, because knownTypes holds 264 entries.
      // Past this case, a key of 264 or more, or -1, leaves the switch. The method then returns
      // normally without touching dest.
      case 263: Write((global::Protos.XpTableRow)obj, dest); return;
    }
  }

  /// <summary>
  /// Reads a message of the given key, merging into obj when it is not null. An enum key reads
  /// the bare value; obj is null when there is no value to start from.
  /// </summary>
  protected override object Deserialize(int key, object obj, global::ProtoBuf.ProtoReader source)
  {
    // Uses the same key numbering as Serialize. Most cases cast obj directly, which passes null
    // through for reference types. The twelve keys 39, 40, 104, 129, 130, 131, 136, 138, 149, 222,
    // 223 and 235 first test obj for null and pass default(T) instead. Whatever Read returns is
    // returned as object, so a value-type result comes back in a new box, not as obj.
    switch (key)
    {
      // Key 0 is a plain cast. A null obj reaches Read as null, and an obj of the wrong runtime
      // type throws InvalidCastException before any bytes are taken from source.
      case 0: return Read((global::Protos.AcceptJoinRequest)obj, source);
      case 1: return Read((global::Protos.AcceptJoinResponse)obj, source);
      case 2: return Read((global::Protos.Achievement)obj, source);
      case 3: return Read((global::Protos.AchievementResponse)obj, source);
      // Both switches map key 4 to the same type. So GetKeyImpl's answer steers reading and
      // writing to the Read and Write pair of one type, and the two switches can only be edited
      // together.
      case 4: return Read((global::Protos.Ally)obj, source);
      case 5: return Read((global::Protos.AllyChangeRequest)obj, source);
      case 6: return Read((global::Protos.AllyChangeResponse)obj, source);
      case 7: return Read((global::Protos.AllyList)obj, source);
      case 8: return Read((global::Protos.AllyListRequest)obj, source);
      case 9: return Read((global::Protos.AllyListResponse)obj, source);
      case 10: return Read((global::Protos.ApplyRunesRequest)obj, source);
      case 11: return Read((global::Protos.ApplyRunesResponse)obj, source);
      case 12: return Read((global::Protos.ArchetypeDef)obj, source);
      case 13: return Read((global::Protos.ArchetypeSlot)obj, source);
      case 14: return Read((global::Protos.AssignGearRequest)obj, source);
      case 15: return Read((global::Protos.AssignGearResponse)obj, source);
      case 16: return Read((global::Protos.AttackRange)obj, source);
      case 17: return Read((global::Protos.AuthFacebookRequest)obj, source);
      case 18: return Read((global::Protos.AuthFacebookResponse)obj, source);
      case 19: return Read((global::Protos.AuthGameCenterRequest)obj, source);
      case 20: return Read((global::Protos.AuthGameCenterResponse)obj, source);
      case 21: return Read((global::Protos.AuthGoogleRequest)obj, source);
      case 22: return Read((global::Protos.AuthGoogleResponse)obj, source);
      case 23: return Read((global::Protos.AuthGuestRequest)obj, source);
      case 24: return Read((global::Protos.AuthGuestResponse)obj, source);
      case 25: return Read((global::Protos.AuthLogoutRequest)obj, source);
      case 26: return Read((global::Protos.AuthLogoutResponse)obj, source);
      case 27: return Read((global::Protos.BattleAction)obj, source);
      case 28: return Read((global::Protos.BattleEnvironment)obj, source);
      case 29: return Read((global::Protos.BattleHistoryRequest)obj, source);
      case 30: return Read((global::Protos.BattleHistoryResponse)obj, source);
      case 31: return Read((global::Protos.BattleRecord)obj, source);
      case 32: return Read((global::Protos.BattleReplay)obj, source);
      case 33: return Read((global::Protos.BattleReplayRequest)obj, source);
      case 34: return Read((global::Protos.BattleReplayResponse)obj, source);
      case 35: return Read((global::Protos.BattleRequest)obj, source);
      case 36: return Read((global::Protos.BattleResponse)obj, source);
      case 37: return Read((global::Protos.BattleResult)obj, source);
      case 38: return Read((global::Protos.BattleTip)obj, source);
      // Unboxing a null object to a value type throws NullReferenceException, so this case tests
      // obj first. When obj is null, Read starts from default(T), the zero value of the type. Its
      // result is boxed again on return.
      case 39: return Read(obj == null ? default(global::Protos.BattleTipLink) : (global::Protos.BattleTipLink)obj, source);
      // Same guard as key 39. For a value type, unboxing a non-null obj copies the value, so Read
      // works on a copy and only the returned object carries what was read.
      case 40: return Read(obj == null ? default(global::Protos.BindOption) : (global::Protos.BindOption)obj, source);
      case 41: return Read((global::Protos.BulletPoint)obj, source);
      case 42: return Read((global::Protos.BuySquadSlotRequest)obj, source);
      case 43: return Read((global::Protos.BuySquadSlotResponse)obj, source);
      case 44: return Read((global::Protos.CategoryFilter)obj, source);
      case 45: return Read((global::Protos.ChangeSettingsRequest)obj, source);
      case 46: return Read((global::Protos.ChangeSettingsResponse)obj, source);
      case 47: return Read((global::Protos.Claim)obj, source);
      case 48: return Read((global::Protos.ClaimAchievementRequest)obj, source);
      case 49: return Read((global::Protos.ClaimAllyCodeIncentiveRequest)obj, source);
      case 50: return Read((global::Protos.ClaimAllyCodeIncentiveResponse)obj, source);
      case 51: return Read((global::Protos.ClaimAllyGiftRequest)obj, source);
      case 52: return Read((global::Protos.ClaimAllyGiftResponse)obj, source);
      case 53: return Read((global::Protos.ClaimDelayedPurchaseRequest)obj, source);
      case 54: return Read((global::Protos.ClaimDelayedPurchaseResponse)obj, source);
      case 55: return Read((global::Protos.ClaimFacebookLinkIncentiveRequest)obj, source);
      case 56: return Read((global::Protos.ClaimFacebookLinkIncentiveResponse)obj, source);
      case 57: return Read((global::Protos.ClaimGameEventRewardRequest)obj, source);
      case 58: return Read((global::Protos.ClaimGameEventRewardResponse)obj, source);
      case 59: return Read((global::Protos.ClaimGuildEventRewardRequest)obj, source);
      case 60: return Read((global::Protos.ClaimGuildEventRewardResponse)obj, source);
      case 61: return Read((global::Protos.ClaimProvingGroundsRewardRequest)obj, source);
      case 62: return Read((global::Protos.ClaimProvingGroundsRewardResponse)obj, source);
      case 63: return Read((global::Protos.ClaimRequest)obj, source);
      case 64: return Read((global::Protos.ClaimResponse)obj, source);
      case 65: return Read((global::Protos.ClientLog)obj, source);
      case 66: return Read((global::Protos.ClientLogRequest)obj, source);
      case 67: return Read((global::Protos.ClientLogResponse)obj, source);
      case 68: return Read((global::Protos.ClientSpecs)obj, source);
      case 69: return Read((global::Protos.ConfigEntry)obj, source);
      case 70: return Read((global::Protos.ConnectedPlatforms)obj, source);
      case 71: return Read((global::Protos.ConsumeProgressionTable)obj, source);
      case 72: return Read((global::Protos.ConsumeUnitsRequest)obj, source);
      case 73: return Read((global::Protos.ConsumeUnitsResponse)obj, source);
      case 74: return Read((global::Protos.CraftRunesRequest)obj, source);
      case 75: return Read((global::Protos.CraftRunesResponse)obj, source);
      case 76: return Read((global::Protos.CreateGuildRequest)obj, source);
      case 77: return Read((global::Protos.CreateGuildResponse)obj, source);
      case 78: return Read((global::Protos.EventPlayer)obj, source);
      case 79: return Read((global::Protos.EvoUpgradeUnitRequest)obj, source);
      case 80: return Read((global::Protos.EvoUpgradeUnitResponse)obj, source);
      case 81: return Read((global::Protos.FacebookAllyRequest)obj, source);
      case 82: return Read((global::Protos.FacebookAllyResponse)obj, source);
      case 83: return Read((global::Protos.Filter)obj, source);
      case 84: return Read((global::Protos.FinalizeFacebookAlliancesRequest)obj, source);
      case 85: return Read((global::Protos.FinalizeFacebookAlliancesResponse)obj, source);
      case 86: return Read((global::Protos.FlushSwrveCacheRequest)obj, source);
      case 87: return Read((global::Protos.FlushSwrveCacheResponse)obj, source);
      case 88: return Read((global::Protos.FortifyData)obj, source);
      case 89: return Read((global::Protos.FortifyDataRarity)obj, source);
      case 90: return Read((global::Protos.FortifySlot)obj, source);
      case 91: return Read((global::Protos.FortifySlotInput)obj, source);
      case 92: return Read((global::Protos.FortifyUnitRequest)obj, source);
      case 93: return Read((global::Protos.FortifyUnitResponse)obj, source);
      case 94: return Read((global::Protos.Gallery)obj, source);
      case 95: return Read((global::Protos.GalleryEntry)obj, source);
      case 96: return Read((global::Protos.GameChanger)obj, source);
      case 97: return Read((global::Protos.GameChangerEffect)obj, source);
      case 98: return Read((global::Protos.GameDataRequest)obj, source);
      case 99: return Read((global::Protos.GameDataResponse)obj, source);
      case 100: return Read((global::Protos.GameEventRequest)obj, source);
      case 101: return Read((global::Protos.GameEventResponse)obj, source);
      case 102: return Read((global::Protos.Gear)obj, source);
      case 103: return Read((global::Protos.GearDef)obj, source);
      // Key 104 is the first guarded key past 100. As for keys 39 and 40, a null obj selects
      // default(T) as the value handed to Read, and a non-null obj is unboxed.
      case 104: return Read(obj == null ? default(global::Protos.GearResponseCode) : (global::Protos.GearResponseCode)obj, source);
      case 105: return Read((global::Protos.GetGuildByNameRequest)obj, source);
      case 106: return Read((global::Protos.GetGuildSearchResponse)obj, source);
      case 107: return Read((global::Protos.GetKeysCheatRequest)obj, source);
      case 108: return Read((global::Protos.GetKeysCheatResponse)obj, source);
      case 109: return Read((global::Protos.GetRecommendedGuildsRequest)obj, source);
      case 110: return Read((global::Protos.GetRosterRequest)obj, source);
      case 111: return Read((global::Protos.GetRosterResponse)obj, source);
      case 112: return Read((global::Protos.GetRunesRequest)obj, source);
      case 113: return Read((global::Protos.GetRunesResponse)obj, source);
      case 114: return Read((global::Protos.GetVouchersCheatRequest)obj, source);
      case 115: return Read((global::Protos.GetVouchersCheatResponse)obj, source);
      case 116: return Read((global::Protos.Gift)obj, source);
      case 117: return Read((global::Protos.GuaranteeMessage)obj, source);
      case 118: return Read((global::Protos.GuildData)obj, source);
      case 119: return Read((global::Protos.GuildEventMessage)obj, source);
      case 120: return Read((global::Protos.GuildEventMessageParam)obj, source);
      case 121: return Read((global::Protos.GuildIcon)obj, source);
      case 122: return Read((global::Protos.GuildInfoRequest)obj, source);
      case 123: return Read((global::Protos.GuildInfoResponse)obj, source);
      case 124: return Read((global::Protos.GuildMember)obj, source);
      case 125: return Read((global::Protos.GuildMessagesRequest)obj, source);
      case 126: return Read((global::Protos.GuildMessagesResponse)obj, source);
      case 127: return Read((global::Protos.GuildPendingJoinRequest)obj, source);
      case 128: return Read((global::Protos.GuildPlayerChat)obj, source);
      // Keys 129 to 131 are three guarded cases in a row. In each of them, default(T) and the cast
      // name the same type, so the conditional has one type and C# picks that type's Read overload
      // at compile time.
      case 129: return Read(obj == null ? default(global::Protos.GuildRank) : (global::Protos.GuildRank)obj, source);
      // The null test rules out only null, not a wrong type. A non-null obj of an unrelated type
      // still throws InvalidCastException in the cast branch before Read runs.
      case 130: return Read(obj == null ? default(global::Protos.GuildResponseCode) : (global::Protos.GuildResponseCode)obj, source);
      // Key 131 ends this run. Key 132 goes back to a plain cast, so a null obj there reaches Read
      // as null, not as a default value.
      case 131: return Read(obj == null ? default(global::Protos.GuildStatus) : (global::Protos.GuildStatus)obj, source);
      case 132: return Read((global::Protos.HelpRequest)obj, source);
      case 133: return Read((global::Protos.HelpResponse)obj, source);
      // Key 134 is a plain cast even though it sits between the guarded keys 131 and 136. The null
      // test appears only in the twelve listed cases, so here a null obj is passed to Read
      // unchanged.
      case 134: return Read((global::Protos.HighlightColor)obj, source);
      case 135: return Read((global::Protos.IncreaseSquadLevelRequest)obj, source);
      // Key 136 is guarded. The value Read returns is boxed on the way out, so a caller that
      // passed a boxed value in must use the returned object, since the box it passed is not
      // updated.
      case 136: return Read(obj == null ? default(global::Protos.Initiative) : (global::Protos.Initiative)obj, source);
      case 137: return Read((global::Protos.InterstitialAnnouncementContent)obj, source);
      // Key 138 is guarded, while its neighbours 137 and 139 are plain casts. The pattern follows
      // each type, not its place in the table, so a type added nearby needs its own choice.
      case 138: return Read(obj == null ? default(global::Protos.InterstitialLinkTyped) : (global::Protos.InterstitialLinkTyped)obj, source);
      case 139: return Read((global::Protos.InterstitialMessage)obj, source);
      case 140: return Read((global::Protos.InterstitialMessageRequest)obj, source);
      case 141: return Read((global::Protos.InterstitialMessageResponse)obj, source);
      case 142: return Read((global::Protos.InterstitialParam)obj, source);
      case 143: return Read((global::Protos.Inventory)obj, source);
      case 144: return Read((global::Protos.InventoryDelta)obj, source);
      case 145: return Read((global::Protos.InventoryItem)obj, source);
      case 146: return Read((global::Protos.JoinGuildRequest)obj, source);
      case 147: return Read((global::Protos.JoinGuildResponse)obj, source);
      case 148: return Read((global::Protos.Key)obj, source);
      // Key 149 is guarded, but keys 150 to 152, whose names begin the same way, use plain casts.
      // A shared name prefix does not mean a shared pattern.
      case 149: return Read(obj == null ? default(global::Protos.Leaderboard) : (global::Protos.Leaderboard)obj, source);
      case 150: return Read((global::Protos.LeaderboardPlayer)obj, source);
      case 151: return Read((global::Protos.LeaderboardRequest)obj, source);
      case 152: return Read((global::Protos.LeaderboardResponse)obj, source);
      case 153: return Read((global::Protos.LeaveGuildRequest)obj, source);
      case 154: return Read((global::Protos.LeaveGuildResponse)obj, source);
      case 155: return Read((global::Protos.LinkFacebookRequest)obj, source);
      case 156: return Read((global::Protos.LinkFacebookResponse)obj, source);
      case 157: return Read((global::Protos.LoadingScreen)obj, source);
      case 158: return Read((global::Protos.LocalizationBundleRequest)obj, source);
      case 159: return Read((global::Protos.LocalizationBundleResponse)obj, source);
      case 160: return Read((global::Protos.LossOffer)obj, source);
      case 161: return Read((global::Protos.MapStatus)obj, source);
      case 162: return Read((global::Protos.MatchMakingRequest)obj, source);
      case 163: return Read((global::Protos.MatchMakingResponse)obj, source);
      case 164: return Read((global::Protos.MatchedPlayer)obj, source);
      case 165: return Read((global::Protos.MetadataRequest)obj, source);
      case 166: return Read((global::Protos.MetadataResponse)obj, source);
      case 167: return Read((global::Protos.NexusMapEvent)obj, source);
      case 168: return Read((global::Protos.NexusMapStatus)obj, source);
      case 169: return Read((global::Protos.NexusNodeStatus)obj, source);
      case 170: return Read((global::Protos.Node)obj, source);
      case 171: return Read((global::Protos.NodePosition)obj, source);
      case 172: return Read((global::Protos.ObservedGuildInfo)obj, source);
      case 173: return Read((global::Protos.Offer)obj, source);
      case 174: return Read((global::Protos.PVEAward)obj, source);
      case 175: return Read((global::Protos.PVESquadRequest)obj, source);
      case 176: return Read((global::Protos.PVESquadResponse)obj, source);
      case 177: return Read((global::Protos.PVEStatus)obj, source);
      case 178: return Read((global::Protos.PVEStatusRequest)obj, source);
      case 179: return Read((global::Protos.PVEStatusResponse)obj, source);
      case 180: return Read((global::Protos.PVPEvent)obj, source);
      case 181: return Read((global::Protos.PVPEventAward)obj, source);
      case 182: return Read((global::Protos.PackCounter)obj, source);
      case 183: return Read((global::Protos.PayToContinueRequest)obj, source);
      case 184: return Read((global::Protos.PayToContinueResponse)obj, source);
      case 185: return Read((global::Protos.PingRequest)obj, source);
      case 186: return Read((global::Protos.PingResponse)obj, source);
      case 187: return Read((global::Protos.PlayerFortifiedUnitEvent)obj, source);
      case 188: return Read((global::Protos.PlayerGameEvent)obj, source);
      case 189: return Read((global::Protos.PlayerLevelUpRequest)obj, source);
      case 190: return Read((global::Protos.PlayerLevelUpResponse)obj, source);
      case 191: return Read((global::Protos.PlayerPurchaseEvent)obj, source);
      case 192: return Read((global::Protos.PlayerRequest)obj, source);
      case 193: return Read((global::Protos.PlayerResponse)obj, source);
      case 194: return Read((global::Protos.PlayerUpdateRequest)obj, source);
      case 195: return Read((global::Protos.PlayerUpdateResponse)obj, source);
      case 196: return Read((global::Protos.ProvingGroundsEvent)obj, source);
      case 197: return Read((global::Protos.PurchaseEvent)obj, source);
      case 198: return Read((global::Protos.PurchasedItem)obj, source);
      case 199: return Read((global::Protos.PurgeRosterRequest)obj, source);
      case 200: return Read((global::Protos.PurgeRosterResponse)obj, source);
      case 201: return Read((global::Protos.PveMap)obj, source);
      // Key 202 is a plain cast, while key 129, whose type name also ends in Rank, is guarded.
      // Names do not decide which pattern a case uses; each case has to be read on its own.
      case 202: return Read((global::Protos.Rank)obj, source);
      case 203: return Read((global::Protos.RankChangeRequest)obj, source);
      case 204: return Read((global::Protos.RankChangeResponse)obj, source);
      case 205: return Read((global::Protos.RawAssetManifest)obj, source);
      case 206: return Read((global::Protos.RawAssetManifestRecord)obj, source);
      case 207: return Read((global::Protos.RefreshTransactionRequest)obj, source);
      case 208: return Read((global::Protos.RefreshTransactionResponse)obj, source);
      case 209: return Read((global::Protos.RemoveFortifyRequest)obj, source);
      case 210: return Read((global::Protos.RemoveFortifyResponse)obj, source);
      case 211: return Read((global::Protos.RemovePlayerRequest)obj, source);
      case 212: return Read((global::Protos.RemovePlayerResponse)obj, source);
      case 213: return Read((global::Protos.RequestEnvelope)obj, source);
      case 214: return Read((global::Protos.ResetMapProgressRequest)obj, source);
      case 215: return Read((global::Protos.ResetMapProgressResponse)obj, source);
      case 216: return Read((global::Protos.ResetPurchaseCounterRequest)obj, source);
      case 217: return Read((global::Protos.ResetPurchaseCounterResponse)obj, source);
      case 218: return Read((global::Protos.ResponseEnvelope)obj, source);
      case 219: return Read((global::Protos.RewardTransactionEvent)obj, source);
      case 220: return Read((global::Protos.RewardedItem)obj, source);
      case 221: return Read((global::Protos.Rune)obj, source);
      // Keys 222 and 223 are guarded, while Rune at 221 and RuneDef at 224 are plain casts. A null
      // obj for key 221 reaches Read as null, but for key 222 it becomes default(T).
      case 222: return Read(obj == null ? default(global::Protos.RuneCraftingMode) : (global::Protos.RuneCraftingMode)obj, source);
      case 223: return Read(obj == null ? default(global::Protos.RuneCraftingResponseCode) : (global::Protos.RuneCraftingResponseCode)obj, source);
      case 224: return Read((global::Protos.RuneDef)obj, source);
      case 225: return Read((global::Protos.SellGearRequest)obj, source);
      case 226: return Read((global::Protos.SellGearResponse)obj, source);
      case 227: return Read((global::Protos.SendAllyGiftRequest)obj, source);
      case 228: return Read((global::Protos.SendAllyGiftResponse)obj, source);
      case 229: return Read((global::Protos.SetAllowPushNotificationsRequest)obj, source);
      case 230: return Read((global::Protos.SetAllowPushNotificationsResponse)obj, source);
      case 231: return Read((global::Protos.SetEarlyFeatureAccessRequest)obj, source);
      case 232: return Read((global::Protos.SetEarlyFeatureAccessResponse)obj, source);
      case 233: return Read((global::Protos.ShareIncentiveRequest)obj, source);
      case 234: return Read((global::Protos.ShareIncentiveResponse)obj, source);
      // Key 235 is the last guarded key. From 236 through 263, every case passes obj through a
      // plain cast.
      case 235: return Read(obj == null ? default(global::Protos.ShareType) : (global::Protos.ShareType)obj, source);
      case 236: return Read((global::Protos.ShowroomItem)obj, source);
      // Key 237 is a plain cast. A non-null obj of the right type is handed to Read as the same
      // reference, and whatever Read returns is what the caller receives, whether or not it is
      // that instance.
      case 237: return Read((global::Protos.Squad)obj, source);
      case 238: return Read((global::Protos.SquadCell)obj, source);
      case 239: return Read((global::Protos.SquadMaxLevelUpRequest)obj, source);
      case 240: return Read((global::Protos.SquadMaxLevelUpResponse)obj, source);
      case 241: return Read((global::Protos.Store)obj, source);
      case 242: return Read((global::Protos.StoreItem)obj, source);
      case 243: return Read((global::Protos.StoreRequest)obj, source);
      case 244: return Read((global::Protos.StoreResponse)obj, source);
      case 245: return Read((global::Protos.StoreTransactionRequest)obj, source);
      case 246: return Read((global::Protos.StoreTransactionResponse)obj, source);
      case 247: return Read((global::Protos.Target)obj, source);
      case 248: return Read((global::Protos.TutorialMessage)obj, source);
      case 249: return Read((global::Protos.Unit)obj, source);
      case 250: return Read((global::Protos.UnitBattleData)obj, source);
      case 251: return Read((global::Protos.UnitDef)obj, source);
      case 252: return Read((global::Protos.UnitEquippedRune)obj, source);
      case 253: return Read((global::Protos.UnlockFullCodexRequest)obj, source);
      case 254: return Read((global::Protos.UnlockFullCodexResponse)obj, source);
      case 255: return Read((global::Protos.UnlockNexusEventRequest)obj, source);
      case 256: return Read((global::Protos.UnlockNexusEventResponse)obj, source);
      case 257: return Read((global::Protos.UpdateFtueStateRequest)obj, source);
      case 258: return Read((global::Protos.UpdateFtueStateResponse)obj, source);
      case 259: return Read((global::Protos.UpdateSquadRequest)obj, source);
      case 260: return Read((global::Protos.UpdateSquadResponse)obj, source);
      case 261: return Read((global::Protos.Voucher)obj, source);
      case 262: return Read((global::Protos.XpTable)obj, source);
      // Key 263 is the last case, and its type is the last array entry. So knownTypes.Length is
      // 264, and the keys this switch accepts run from 0 to 263 with no gaps.
      case 263: return Read((global::Protos.XpTableRow)obj, source);
    }
    // Reached for any key without a case, such as -1 from GetKeyImpl or anything from 264 up. This
    // method then returns null and reads nothing from source.
    return null;
  }
}
