/*
 * Encodes a BattleResult into the protobuf wire format through protobuf-net's ProtoWriter. The
 * single Write method rejects subclasses, then emits every known field in ascending field-number
 * order, skipping each value that equals its default: null, an empty string, zero, false, or the
 * chosen default enum member. Nested messages are written as length-delimited sub-items by
 * bracketing a call to the matching Write overload between StartSubItem and EndSubItem. Repeated
 * fields get one header per element, and any extension data held by the object is appended last.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel {
	/// <summary>
	/// Writes the fields of obj in field-number order; keeping new fields in this sequence keeps
	/// the output ordered the same way, although protobuf readers accept any order.
	/// </summary>
	private static void Write(global::Protos.BattleResult obj, global::ProtoBuf.ProtoWriter writer) {
		// Only the exact BattleResult type is accepted; a derived instance is handed to
		// ThrowUnexpectedSubtype, because this method knows only the base fields and would
		// silently drop any extra ones.
		if (obj.GetType() != (object)typeof(global::Protos.BattleResult)) ThrowUnexpectedSubtype(typeof(global::Protos.BattleResult), obj.GetType());
		string id = obj.Id;
		// Null and "" are both omitted, so a reader that fills in the proto default gets "" for
		// either case; the two cannot be told apart after a round trip.
		if (id != null) {
			if (id != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
		} else {
		}
		// A zero time is treated as unset and emits nothing; a negative value would be
		// sign-extended to a 10-byte varint because plain Variant encoding is used.
		long unixTime = obj.UnixTime;
		if (unixTime != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(unixTime, writer);
		} else {
		}
		global::Protos.Squad enemySquad = obj.EnemySquad;
		// A null squad omits field 3 entirely, but an empty non-null squad still writes the tag
		// byte (3<<3)|2 = 26 followed by length 0, so the reader sees the message as present.
		if (enemySquad != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			// The token returned here must be passed to the matching EndSubItem on the same writer
			// before any sibling field is written; the writer needs this pairing to produce the
			// length prefix of the nested bytes.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(enemySquad, writer);
			Write(enemySquad, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
		}
		// Repeated messages are not packed: each element gets its own header for field 4, elements
		// keep list order, and a null list and an empty list both produce no bytes.
		List<global::Protos.Unit> enemyUnit = obj.EnemyUnit;
		if (enemyUnit != null) {
			List<global::Protos.Unit>.Enumerator enumerator = enemyUnit.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.Unit item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Actions are written in list order, which is the order a reader will rebuild them in.
		List<global::Protos.BattleAction> action = obj.Action;
		if (action != null) {
			List<global::Protos.BattleAction>.Enumerator enumerator = action.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.BattleAction item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Same null-or-empty rule as Id: the debug text goes out only when it has at least one
		// character.
		string debugLog = obj.DebugLog;
		if (debugLog != null) {
			if (debugLog != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(debugLog, writer);
			}
		} else {
		}
		global::Protos.Outcome outcome = obj.Outcome;
		// Only non-Player values reach the mapping below, so in practice Enemy writes wire value 0
		// and any member other than Enemy or Player goes to ThrowEnumException.
		if (outcome != global::Protos.Outcome.Player) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::Protos.Outcome tmp0 = outcome;
			// Members are mapped to wire numbers explicitly rather than cast, so the wire value
			// does not depend on the enum's own numeric values.
			if (tmp0 == global::Protos.Outcome.Enemy) ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			else if (tmp0 == global::Protos.Outcome.Player) ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			else ProtoBuf.ProtoWriter.ThrowEnumException(writer, outcome);
		} else {
		}
		global::Protos.OutcomeReason outcomeReason = obj.OutcomeReason;
		// With Unknown skipped, Energy is the one member that writes a value (1); any other member
		// reaches ThrowEnumException.
		if (outcomeReason != global::Protos.OutcomeReason.Unknown) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::Protos.OutcomeReason tmp1 = outcomeReason;
			if (tmp1 == global::Protos.OutcomeReason.Unknown) ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			else if (tmp1 == global::Protos.OutcomeReason.Energy) ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			else ProtoBuf.ProtoWriter.ThrowEnumException(writer, outcomeReason);
		} else {
		}
		// Written as a length-delimited nested message at field 9, with the same null-omits and
		// empty-still-present behaviour as EnemySquad.
		global::Protos.Inventory playerInventory = obj.PlayerInventory;
		if (playerInventory != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerInventory, writer);
			Write(playerInventory, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
		}
		// Each InventoryDelta becomes its own field-10 entry; compare ReplayAward at field 21,
		// which holds a single delta.
		List<global::Protos.InventoryDelta> battleAward = obj.BattleAward;
		if (battleAward != null) {
			List<global::Protos.InventoryDelta>.Enumerator enumerator = battleAward.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.InventoryDelta item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Unit shares its element type with EnemyUnit; only the field number, 11 here and 4 there,
		// lets a reader put each element into the right list.
		List<global::Protos.Unit> unit = obj.Unit;
		if (unit != null) {
			List<global::Protos.Unit>.Enumerator enumerator = unit.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.Unit item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		int playerLevel = obj.PlayerLevel;
		if (playerLevel != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			// Negative int32 values under plain Variant encoding are sign-extended to 64 bits and
			// take 10 bytes; only zero is skipped.
			global::ProtoBuf.ProtoWriter.WriteInt32(playerLevel, writer);
		} else {
		}
		int playerXp = obj.PlayerXp;
		if (playerXp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerXp, writer);
		} else {
		}
		int playerCurrentLevelXp = obj.PlayerCurrentLevelXp;
		if (playerCurrentLevelXp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerCurrentLevelXp, writer);
		} else {
		}
		int playerNextLevelXp = obj.PlayerNextLevelXp;
		if (playerNextLevelXp != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerNextLevelXp, writer);
		} else {
		}
		int playerTrophies = obj.PlayerTrophies;
		if (playerTrophies != 0) {
			// From field 16 onward the tag no longer fits in one byte: (16<<3)|0 = 128, which
			// needs a two-byte varint.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerTrophies, writer);
		} else {
		}
		int trophiesDelta = obj.TrophiesDelta;
		if (trophiesDelta != 0) {
			// SignedVariant applies zigzag encoding, so small negative deltas stay short: -1
			// encodes as 1, 1 as 2, -3 as 5. The reader must decode this field as zigzag too.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.SignedVariant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(trophiesDelta, writer);
		} else {
		}
		// Server-side timestamps use the same skip-on-zero rule, so an epoch value of exactly 0
		// cannot be sent.
		long currentServerTime = obj.CurrentServerTime;
		if (currentServerTime != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(currentServerTime, writer);
		} else {
		}
		long staminaFullTime = obj.StaminaFullTime;
		if (staminaFullTime != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(staminaFullTime, writer);
		} else {
		}
		long energyFullTime = obj.EnergyFullTime;
		if (energyFullTime != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(energyFullTime, writer);
		} else {
		}
		// A single optional delta; null omits field 21 while a non-null but empty delta writes a
		// zero-length sub-item.
		global::Protos.InventoryDelta replayAward = obj.ReplayAward;
		if (replayAward != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(replayAward, writer);
			Write(replayAward, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
		}
		// Gain and loss are separate unsigned-style Variant fields, unlike TrophiesDelta at field
		// 17, which uses zigzag.
		int replayTrophiesGain = obj.ReplayTrophiesGain;
		if (replayTrophiesGain != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(replayTrophiesGain, writer);
		} else {
		}
		int replayTrophiesLoss = obj.ReplayTrophiesLoss;
		if (replayTrophiesLoss != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(replayTrophiesLoss, writer);
		} else {
		}
		// Field numbers jump from 23 to 26 here; 24 and 25 are never emitted by this method.
		bool rateThisApp = obj.RateThisApp;
		if (rateThisApp != false) {
			// True is written as the single varint byte 1 after the header; false writes nothing
			// at all.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(rateThisApp, writer);
		} else {
		}
		List<global::Protos.BattleTip> battleTip = obj.BattleTip;
		if (battleTip != null) {
			List<global::Protos.BattleTip>.Enumerator enumerator = battleTip.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.BattleTip item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Rune and EnemyRune share an element type and are distinguished on the wire only by field
		// numbers 28 and 29.
		List<global::Protos.Rune> rune = obj.Rune;
		if (rune != null) {
			List<global::Protos.Rune>.Enumerator enumerator = rune.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.Rune item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<global::Protos.Rune> enemyRune = obj.EnemyRune;
		if (enemyRune != null) {
			List<global::Protos.Rune>.Enumerator enumerator = enemyRune.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.Rune item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		int winStreak = obj.WinStreak;
		if (winStreak != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(winStreak, writer);
		} else {
		}
		// Same rule as RateThisApp: only true puts field 31 on the wire.
		bool canRequestAlly = obj.CanRequestAlly;
		if (canRequestAlly != false) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(canRequestAlly, writer);
		} else {
		}
		int xpRuneBonus = obj.XpRuneBonus;
		if (xpRuneBonus != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(xpRuneBonus, writer);
		} else {
		}
		// Field numbers skip from 32 to 35, so 33 and 34 are never emitted.
		List<global::Protos.Achievement> achievement = obj.Achievement;
		if (achievement != null) {
			List<global::Protos.Achievement>.Enumerator enumerator = achievement.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.Achievement item = enumerator.Current;
				// The tag for field 35 with wire type 2 is (35<<3)|2 = 282, a two-byte varint,
				// written once per achievement.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<global::Protos.GalleryEntry> galleryEntry = obj.GalleryEntry;
		if (galleryEntry != null) {
			List<global::Protos.GalleryEntry>.Enumerator enumerator = galleryEntry.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.GalleryEntry item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Zero is omitted like every other int here; a reader cannot tell an explicit zero from an
		// absent field.
		int playerMaxBanners = obj.PlayerMaxBanners;
		if (playerMaxBanners != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerMaxBanners, writer);
		} else {
		}
		// Effects keep list order and each is written as its own length-delimited sub-item.
		List<global::Protos.GameChangerEffect> gameChangerEffect = obj.GameChangerEffect;
		if (gameChangerEffect != null) {
			List<global::Protos.GameChangerEffect>.Enumerator enumerator = gameChangerEffect.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.GameChangerEffect item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		int xpBannerAwardBonus = obj.XpBannerAwardBonus;
		if (xpBannerAwardBonus != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(xpBannerAwardBonus, writer);
		} else {
		}
		int trophyBannerAwardBonus = obj.TrophyBannerAwardBonus;
		if (trophyBannerAwardBonus != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(trophyBannerAwardBonus, writer);
		} else {
		}
		// Player runes go to field 41 and enemy runes to field 42; swapping the numbers would swap
		// the lists on decode.
		List<global::Protos.UnitEquippedRune> unitEquippedRune = obj.UnitEquippedRune;
		if (unitEquippedRune != null) {
			List<global::Protos.UnitEquippedRune>.Enumerator enumerator = unitEquippedRune.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.UnitEquippedRune item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<global::Protos.UnitEquippedRune> enemyUnitEquippedRune = obj.EnemyUnitEquippedRune;
		if (enemyUnitEquippedRune != null) {
			List<global::Protos.UnitEquippedRune>.Enumerator enumerator = enemyUnitEquippedRune.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.UnitEquippedRune item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// A null rank omits field 43; a non-null rank is always written, even when all of its own
		// fields are defaults.
		global::Protos.Rank playerRank = obj.PlayerRank;
		if (playerRank != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerRank, writer);
			Write(playerRank, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
		}
		// Same nested-message pattern as PlayerRank, for field 44.
		global::Protos.LossOffer lossOffer = obj.LossOffer;
		if (lossOffer != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(lossOffer, writer);
			Write(lossOffer, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
		}
		// True sets field 45; false is left to the reader's default.
		bool awardDelayedLoot = obj.AwardDelayedLoot;
		if (awardDelayedLoot != false) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(awardDelayedLoot, writer);
		} else {
		}
		// This is the highest-numbered known field, so a new field added after it keeps the
		// ascending order.
		List<global::Protos.UnitBattleData> unitBattleData = obj.UnitBattleData;
		if (unitBattleData != null) {
			List<global::Protos.UnitBattleData>.Enumerator enumerator = unitBattleData.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.UnitBattleData item = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// For an object carrying protobuf-net extension data, the stored bytes are copied after
		// all known fields, so fields this method does not recognize survive a read-then-write
		// cycle.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
}
