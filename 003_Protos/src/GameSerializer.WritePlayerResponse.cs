/*
 * Serializes a Protos.PlayerResponse into protobuf wire format through a protobuf-net ProtoWriter,
 * one field at a time in ascending field-number order from 1 to 83. Numbers, bools and strings are
 * written only when they differ from their default, so zero, false, null and the empty string
 * leave no bytes and read back as defaults. Nested messages, and each element of a list field, are
 * framed by a StartSubItem/EndSubItem pair around a call to the matching Write overload on this
 * class, which writes that message's own fields the same way. Extension data held by the object is
 * appended last, after the known fields.
 */
using System;
using Protos;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class GameSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes only the message body, with no outer key or length. The caller supplies a writer
	/// positioned where this message belongs, either at top level or inside a sub-item opened by a
	/// parent. obj must be non-null, because GetType is called on it first and throws
	/// NullReferenceException on null.
	/// </summary>
	private static void Write(Protos.PlayerResponse obj, ProtoBuf.ProtoWriter writer) {
		// Compares the exact runtime type, not assignability. An instance of a class derived from
		// PlayerResponse fails this test and throws, instead of being written with only the base
		// fields listed here.
		if (((object)(obj).GetType()) != (typeof(Protos.PlayerResponse))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Protos.PlayerResponse), (obj).GetType());
		}
		{
			// Each property is read once into a local, so its getter runs once per write. The key
			// for field 1 with the length-delimited wire type is (1 << 3) | 2 = 0x0A.
			string id = obj.Id;
			// Null and "" are both skipped, so a reader cannot tell them apart. != on strings
			// compares values, so any empty string instance matches, not just the literal.
			if ((id) is null) {}
			else if ((id) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// The string goes out as a length varint followed by its UTF-8 bytes. For example,
				// "é" is one character but is written with a length of 2.
				ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
		}
		{
			string name = obj.Name;
			if ((name) is null) {}
			else if ((name) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(name, writer);
			}
		}
		{
			int level = obj.Level;
			// Zero is the default and is not written, so a Level of 0 and an absent field read
			// back the same. The key for field 3 with the varint wire type is (3 << 3) | 0 = 0x18.
			if ((level) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				// Int32 is a plain varint, not zigzag. 300 takes two bytes (0xAC 0x02), while a
				// negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
				ProtoBuf.ProtoWriter.WriteInt32(level, writer);
			}
		}
		{
			int xp = obj.Xp;
			if ((xp) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(xp, writer);
			}
		}
		{
			int currentLevelXp = obj.CurrentLevelXp;
			if ((currentLevelXp) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(currentLevelXp, writer);
			}
		}
		{
			int nextLevelXp = obj.NextLevelXp;
			if ((nextLevelXp) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(nextLevelXp, writer);
			}
		}
		{
			long currentServerTime = obj.CurrentServerTime;
			if ((currentServerTime) != (default(long))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
				// Int64 uses the same varint encoding. A value of 1,000,000,000,000 needs 40 bits,
				// so it takes ceil(40 / 7) = 6 bytes.
				ProtoBuf.ProtoWriter.WriteInt64(currentServerTime, writer);
			}
		}
		{
			long staminaFullTime = obj.StaminaFullTime;
			if ((staminaFullTime) != (default(long))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(staminaFullTime, writer);
			}
		}
		{
			long energyFullTime = obj.EnergyFullTime;
			if ((energyFullTime) != (default(long))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(energyFullTime, writer);
			}
		}
		{
			Protos.Inventory inventory = obj.Inventory;
			// Only a null reference skips the field. A non-null Inventory is written even if every
			// field inside it is default; an empty one still costs two bytes, the key 0x52 ((10 <<
			// 3) | 2) and a length of 0.
			if ((inventory) is null) {}
			else
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
				// StartSubItem opens a length-delimited block and returns a token. The nested
				// Write must run before EndSubItem is called with that same token, which closes
				// the block and settles its length prefix. Writing any other parent field in
				// between would place it inside the child message.
				var token = ProtoBuf.ProtoWriter.StartSubItem(inventory, writer);
				// Overload resolution on the static type Protos.Inventory selects that type's
				// Write, not this method.
				Write(inventory, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			int trophies = obj.Trophies;
			if ((trophies) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(trophies, writer);
			}
		}
		{
			int ftueState = obj.FtueState;
			if ((ftueState) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(ftueState, writer);
			}
		}
		{
			bool ftueComplete = obj.FtueComplete;
			// Only true reaches the write, so field 13 always encodes as key 0x68 followed by the
			// byte 0x01.
			if ((ftueComplete) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(ftueComplete, writer);
			}
		}
		{
			bool canSubmitTicket = obj.CanSubmitTicket;
			if ((canSubmitTicket) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(canSubmitTicket, writer);
			}
		}
		{
			List<Protos.InterstitialMessage> interstitialMessages = obj.InterstitialMessages;
			// A null list and an empty list both write nothing, so the two cannot be told apart
			// after a round trip.
			if ((interstitialMessages) is null) {}
			else
			{
				// The repeated message field is not packed. Each element gets its own field-15 key
				// and its own sub-item, so three messages give three key-and-length frames in list
				// order. Field 15 is the last with a one-byte key: (15 << 3) | 2 = 122 = 0x7A.
				foreach (Protos.InterstitialMessage message in interstitialMessages) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
					Write(message, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			// From field 16 on, a key no longer fits in one byte. (16 << 3) | 0 = 128 encodes as
			// 0x80 0x01.
			int playerPvemapsCompleted = obj.PlayerPvemapsCompleted;
			if ((playerPvemapsCompleted) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(playerPvemapsCompleted, writer);
			}
		}
		{
			int ftueStep = obj.FtueStep;
			if ((ftueStep) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(ftueStep, writer);
			}
		}
		{
			string synergyId = obj.SynergyId;
			if ((synergyId) is null) {}
			else if ((synergyId) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(synergyId, writer);
			}
		}
		{
			string synergySellId = obj.SynergySellId;
			if ((synergySellId) is null) {}
			else if ((synergySellId) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(synergySellId, writer);
			}
		}
		{
			Protos.InventoryDelta shareIncentive = obj.ShareIncentive;
			if ((shareIncentive) is null) {}
			else
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
				// Same framing as Inventory, but the nested Write is the overload for
				// Protos.InventoryDelta, chosen by the static type of shareIncentive.
				var token = ProtoBuf.ProtoWriter.StartSubItem(shareIncentive, writer);
				Write(shareIncentive, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			int amountSpent = obj.AmountSpent;
			if ((amountSpent) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(amountSpent, writer);
			}
		}
		{
			int leaderboardRank = obj.LeaderboardRank;
			if ((leaderboardRank) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(leaderboardRank, writer);
			}
		}
		{
			int nameChangeCount = obj.NameChangeCount;
			if ((nameChangeCount) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(nameChangeCount, writer);
			}
		}
		{
			bool eulaAccepted = obj.EulaAccepted;
			if ((eulaAccepted) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(eulaAccepted, writer);
			}
		}
		{
			int staminaRegenRate = obj.StaminaRegenRate;
			if ((staminaRegenRate) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(staminaRegenRate, writer);
			}
		}
		{
			int energyRegenRate = obj.EnergyRegenRate;
			if ((energyRegenRate) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(energyRegenRate, writer);
			}
		}
		{
			int staminaRefreshCost = obj.StaminaRefreshCost;
			if ((staminaRefreshCost) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(staminaRefreshCost, writer);
			}
		}
		{
			int energyRefreshCost = obj.EnergyRefreshCost;
			if ((energyRefreshCost) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(energyRefreshCost, writer);
			}
		}
		{
			int squadSlotsMax = obj.SquadSlotsMax;
			if ((squadSlotsMax) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(squadSlotsMax, writer);
			}
		}
		{
			string squadSlotsCosts = obj.SquadSlotsCosts;
			if ((squadSlotsCosts) is null) {}
			else if ((squadSlotsCosts) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, writer);
				// The value is written as a single opaque string. Nothing here splits or checks
				// its contents.
				ProtoBuf.ProtoWriter.WriteString(squadSlotsCosts, writer);
			}
		}
		{
			int banners = obj.Banners;
			if ((banners) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(banners, writer);
			}
		}
		{
			int maxBanners = obj.MaxBanners;
			if ((maxBanners) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(maxBanners, writer);
			}
		}
		{
			List<string> swrveAbVariants = obj.SwrveAbVariants;
			if ((swrveAbVariants) is null) {}
			else
			{
				// Unlike the single string fields, list elements get no empty check. An empty
				// string inside the list is still written as its key plus a length of 0, so
				// element count and order survive a round trip.
				foreach (string variant in swrveAbVariants) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(variant, writer);
				}
			}
		}
		{
			string squadSlotsLevels = obj.SquadSlotsLevels;
			if ((squadSlotsLevels) is null) {}
			else if ((squadSlotsLevels) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(squadSlotsLevels, writer);
			}
		}
		{
			bool enableFortifyAndConsume2 = obj.EnableFortifyAndConsume2;
			if ((enableFortifyAndConsume2) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(enableFortifyAndConsume2, writer);
			}
		}
		{
			string consumeXpBaseWorthsStandard = obj.ConsumeXpBaseWorthsStandard;
			if ((consumeXpBaseWorthsStandard) is null) {}
			else if ((consumeXpBaseWorthsStandard) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(consumeXpBaseWorthsStandard, writer);
			}
		}
		{
			string consumeXpBaseWorthsGiant = obj.ConsumeXpBaseWorthsGiant;
			if ((consumeXpBaseWorthsGiant) is null) {}
			else if ((consumeXpBaseWorthsGiant) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(consumeXpBaseWorthsGiant, writer);
			}
		}
		{
			// Field numbers jump from 37 to 40 here, so this method never emits tags 38 or 39. Tag
			// 42 is passed over in the same way below.
			long allyCode = obj.AllyCode;
			if ((allyCode) != (default(long))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(40, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(allyCode, writer);
			}
		}
		{
			bool earlyFeatureAccess = obj.EarlyFeatureAccess;
			if ((earlyFeatureAccess) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(earlyFeatureAccess, writer);
			}
		}
		{
			string consumeLevelXpBonusWorthsStandard = obj.ConsumeLevelXpBonusWorthsStandard;
			if ((consumeLevelXpBonusWorthsStandard) is null) {}
			else if ((consumeLevelXpBonusWorthsStandard) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(consumeLevelXpBonusWorthsStandard, writer);
			}
		}
		{
			string consumeLevelXpBonusWorthsGiant = obj.ConsumeLevelXpBonusWorthsGiant;
			if ((consumeLevelXpBonusWorthsGiant) is null) {}
			else if ((consumeLevelXpBonusWorthsGiant) != (""))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(consumeLevelXpBonusWorthsGiant, writer);
			}
		}
		{
			float samePromoteGroupBonus = obj.ConsumeSamePromoteGroupBonusCoefficient;
			// This is float equality. -0.0f equals 0 and is skipped, while NaN never equals 0 and
			// is written.
			if ((samePromoteGroupBonus) != (default(float))) {
				// Floats use Fixed32 and always take four bytes after the key, whatever the value.
				// Field 45's key is (45 << 3) | 5 = 365, encoded as 0xED 0x02.
				ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.Fixed32, writer);
				ProtoBuf.ProtoWriter.WriteSingle(samePromoteGroupBonus, writer);
			}
		}
		{
			float sameFactionBonus = obj.ConsumeSameFactionBonusCoefficient;
			if ((sameFactionBonus) != (default(float))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(46, ProtoBuf.WireType.Fixed32, writer);
				ProtoBuf.ProtoWriter.WriteSingle(sameFactionBonus, writer);
			}
		}
		{
			float samePromoteLevelBonus = obj.ConsumeSamePromoteLevelBonusCoefficient;
			if ((samePromoteLevelBonus) != (default(float))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(47, ProtoBuf.WireType.Fixed32, writer);
				ProtoBuf.ProtoWriter.WriteSingle(samePromoteLevelBonus, writer);
			}
		}
		{
			List<Protos.Unit> units = obj.Unit;
			// Numbers resume at 50 after 47, so tags 48 and 49 are never written. Each unit, like
			// each list element above, gets its own key and sub-item.
			if ((units) is null) {}
			else
			{
				foreach (Protos.Unit unit in units) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(50, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(unit, writer);
					Write(unit, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			List<Protos.Squad> squads = obj.Squad;
			if ((squads) is null) {}
			else
			{
				// Squads are written after every unit has been written, because the fields go out
				// in number order rather than interleaved.
				foreach (Protos.Squad squad in squads) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(51, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(squad, writer);
					Write(squad, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			int squadSlotsAvailable = obj.SquadSlotsAvailable;
			if ((squadSlotsAvailable) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(52, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(squadSlotsAvailable, writer);
			}
		}
		{
			Protos.Gallery gallery = obj.Gallery;
			if ((gallery) is null) {}
			else
			{
				// Written whenever gallery is non-null, even if the Gallery itself holds only
				// defaults.
				ProtoBuf.ProtoWriter.WriteFieldHeader(53, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(gallery, writer);
				Write(gallery, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			List<Protos.PVPEvent> pvpEvents = obj.PvpEvent;
			if ((pvpEvents) is null) {}
			else
			{
				// Each PVP event is framed separately under field 54, in list order.
				foreach (Protos.PVPEvent pvpEvent in pvpEvents) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(54, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(pvpEvent, writer);
					Write(pvpEvent, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			List<Protos.Rune> runes = obj.Rune;
			if ((runes) is null) {}
			else
			{
				foreach (Protos.Rune rune in runes) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(55, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(rune, writer);
					Write(rune, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			Protos.PVEStatus pveStatus = obj.PveStatus;
			if ((pveStatus) is null) {}
			else
			{
				// This is a single nested message: at most one field-56 frame, written only when
				// pveStatus is non-null.
				ProtoBuf.ProtoWriter.WriteFieldHeader(56, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(pveStatus, writer);
				Write(pveStatus, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			List<Protos.Achievement> achievements = obj.Achievement;
			if ((achievements) is null) {}
			else
			{
				foreach (Protos.Achievement achievement in achievements) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(57, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(achievement, writer);
					Write(achievement, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			List<Protos.GalleryEntry> galleryEntries = obj.AchievementGalleryEntry;
			if ((galleryEntries) is null) {}
			else
			{
				// The list elements are GalleryEntry messages, written under field 58. Field 53
				// holds a separate Gallery message.
				foreach (Protos.GalleryEntry galleryEntry in galleryEntries) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(58, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(galleryEntry, writer);
					Write(galleryEntry, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			Protos.Store store = obj.Store;
			if ((store) is null) {}
			else
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(59, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(store, writer);
				Write(store, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			bool ftueCompleteFortify = obj.FtueCompleteFortify;
			if ((ftueCompleteFortify) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(60, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(ftueCompleteFortify, writer);
			}
		}
		{
			int fortifyFeatureUnlockLevel = obj.FortifyFeatureUnlockLevel;
			if ((fortifyFeatureUnlockLevel) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(61, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(fortifyFeatureUnlockLevel, writer);
			}
		}
		{
			int allyIncentiveAwardsAvailable = obj.NumberOfAllyIncentiveAwardsAvailable;
			if ((allyIncentiveAwardsAvailable) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(62, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(allyIncentiveAwardsAvailable, writer);
			}
		}
		{
			bool allyCodeIncentiveAvailable = obj.IsIncentiveForAllyCodeEntryAvailable;
			if ((allyCodeIncentiveAvailable) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(63, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(allyCodeIncentiveAvailable, writer);
			}
		}
		{
			bool ftueCompleteConsume = obj.FtueCompleteConsume;
			if ((ftueCompleteConsume) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(64, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(ftueCompleteConsume, writer);
			}
		}
		{
			int consumeFeatureUnlockLevel = obj.ConsumeFeatureUnlockLevel;
			if ((consumeFeatureUnlockLevel) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(65, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(consumeFeatureUnlockLevel, writer);
			}
		}
		{
			List<Protos.NexusMapEvent> nexusMapEvents = obj.NexusMapEvent;
			if ((nexusMapEvents) is null) {}
			else
			{
				foreach (Protos.NexusMapEvent nexusMapEvent in nexusMapEvents) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(66, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(nexusMapEvent, writer);
					Write(nexusMapEvent, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			long lastLoginTime = obj.LastLoginTime;
			if ((lastLoginTime) != (default(long))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(67, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(lastLoginTime, writer);
			}
		}
		{
			Protos.ConnectedPlatforms connectedPlatforms = obj.ConnectedPlatforms;
			if ((connectedPlatforms) is null) {}
			else
			{
				// Same sub-item framing, using the Write overload for Protos.ConnectedPlatforms.
				ProtoBuf.ProtoWriter.WriteFieldHeader(68, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(connectedPlatforms, writer);
				Write(connectedPlatforms, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			int staminaMax = obj.StaminaMax;
			if ((staminaMax) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(69, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(staminaMax, writer);
			}
		}
		{
			int energyMax = obj.EnergyMax;
			if ((energyMax) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(70, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(energyMax, writer);
			}
		}
		{
			bool showPendingPaymentIcon = obj.ShowPendingPaymentIcon;
			if ((showPendingPaymentIcon) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(71, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(showPendingPaymentIcon, writer);
			}
		}
		{
			int potionMax = obj.PotionMax;
			if ((potionMax) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(72, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(potionMax, writer);
			}
		}
		{
			bool ageGateShown = obj.AgeGateShown;
			if ((ageGateShown) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(73, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(ageGateShown, writer);
			}
		}
		{
			bool ageGatePassed = obj.AgeGatePassed;
			if ((ageGatePassed) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(74, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(ageGatePassed, writer);
			}
		}
		{
			int ageGateDay = obj.AgeGateDay;
			// Day, month and year are each skipped independently when zero. A reader can therefore
			// receive any subset of the three.
			if ((ageGateDay) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(75, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(ageGateDay, writer);
			}
		}
		{
			int ageGateMonth = obj.AgeGateMonth;
			if ((ageGateMonth) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(76, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(ageGateMonth, writer);
			}
		}
		{
			int ageGateYear = obj.AgeGateYear;
			if ((ageGateYear) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(77, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(ageGateYear, writer);
			}
		}
		{
			int guildFeatureUnlockLevel = obj.GuildFeatureUnlockLevel;
			if ((guildFeatureUnlockLevel) != (default(int))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(78, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(guildFeatureUnlockLevel, writer);
			}
		}
		{
			Protos.GuildData guildData = obj.GuildData;
			if ((guildData) is null) {}
			else
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(79, ProtoBuf.WireType.String, writer);
				// The guild data and guild messages are two separate nested messages. Each is
				// written only when its own reference is non-null.
				var token = ProtoBuf.ProtoWriter.StartSubItem(guildData, writer);
				Write(guildData, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			Protos.GuildMessagesResponse guildMessages = obj.GuildMessages;
			if ((guildMessages) is null) {}
			else
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(80, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(guildMessages, writer);
				Write(guildMessages, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		{
			List<Protos.ProvingGroundsEvent> provingGroundsWeek = obj.ProvingGroundsWeek;
			if ((provingGroundsWeek) is null) {}
			else
			{
				foreach (Protos.ProvingGroundsEvent provingGroundsEvent in provingGroundsWeek) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(81, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(provingGroundsEvent, writer);
					Write(provingGroundsEvent, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		{
			bool allowPushNotifications = obj.AllowPushNotifications;
			if ((allowPushNotifications) != (default(bool))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(82, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(allowPushNotifications, writer);
			}
		}
		{
			List<Protos.Gear> gearList = obj.Gear;
			if ((gearList) is null) {}
			else
			{
				// This is the highest field number here. Its key, (83 << 3) | 2 = 666, encodes as
				// 0x9A 0x05 before each gear's length and body.
				foreach (Protos.Gear gear in gearList) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(83, ProtoBuf.WireType.String, writer);
					var token = ProtoBuf.ProtoWriter.StartSubItem(gear, writer);
					Write(gear, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// This runs after every known field. Any extension data obj carries therefore lands at the
		// end of this message's body, still inside whatever sub-item the caller opened.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
}
