using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class GameSerializer : TypeModel {
	private static void Write(global::Protos.BattleResult obj, global::ProtoBuf.ProtoWriter writer) {
		// Only an exact BattleResult is accepted; a derived type throws here rather than being
		// written with this type's field layout.
		if ((object)((global::ProtoBuf.IExtensible)obj).GetType() != (object)typeof(global::Protos.BattleResult)) ThrowUnexpectedSubtype(typeof(global::Protos.BattleResult), ((object)obj).GetType());
		// Null and empty Id are both left off the wire, so a reader cannot tell them apart and
		// gets the default.
		string value = obj.Id;
		if (value != null) {
			if (value != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(value, writer);
			}
		} else {
		}
		// Zero is the default for every numeric field here and is never written; a reader sees a
		// missing field as 0.
		long longValue = obj.UnixTime;
		if (longValue != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(longValue, writer);
		} else {
		}
		// Each nested message is written length-prefixed under wire type String. StartSubItem and
		// EndSubItem must be paired, with the same token, around exactly one Write call, or the
		// prefix will not match the bytes written.
		global::Protos.Squad firstValue = obj.EnemySquad;
		if ((object)firstValue != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken writeToken0 = global::ProtoBuf.ProtoWriter.StartSubItem((object)firstValue, writer);
			Write(firstValue, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(writeToken0, writer);
		} else {
		}
		// A null list and an empty list both produce no output. Each element is written as its own
		// field 4 entry, not packed, so element order is kept on the wire.
		List<global::Protos.Unit> list = obj.EnemyUnit;
		if (list != null) {
			List<global::Protos.Unit>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext()) {
				global::Protos.Unit listValue = enumerator.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken1 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue, writer);
				Write(listValue, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken1, writer);
			}
		}
		List<global::Protos.BattleAction> list0 = obj.Action;
		if (list0 != null) {
			List<global::Protos.BattleAction>.Enumerator enumerator0 = list0.GetEnumerator();
			while (enumerator0.MoveNext()) {
				global::Protos.BattleAction listValue0 = enumerator0.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue0, writer);
				Write(listValue0, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken2, writer);
			}
		}
		// As with Id, a null or empty DebugLog is omitted.
		string value0 = obj.DebugLog;
		if (value0 != null) {
			if (value0 != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(value0, writer);
			}
		} else {
		}
		// Player is treated as this field's default and is never written, so a reader that finds
		// no field 7 must take it as Player. Enemy is the only value that reaches the wire, and it
		// goes out as 0.
		global::Protos.Outcome enumValue = obj.Outcome;
		// The wire numbers are set by this mapping, not by the C# enum's own values. Any member
		// other than Enemy or Player throws through ThrowEnumException rather than writing an
		// unknown number.
		if (enumValue != global::Protos.Outcome.Player) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::Protos.Outcome tmp0 = enumValue;
			if (tmp0 == global::Protos.Outcome.Enemy) ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			else if (tmp0 == global::Protos.Outcome.Player) ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			else ProtoBuf.ProtoWriter.ThrowEnumException(writer, enumValue);
		} else {
		}
		// Unknown is the default and is skipped. Only Energy is written, as 1. Any other member
		// throws.
		global::Protos.OutcomeReason enumValue0 = obj.OutcomeReason;
		if (enumValue0 != global::Protos.OutcomeReason.Unknown) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::Protos.OutcomeReason tmp1 = enumValue0;
			if (tmp1 == global::Protos.OutcomeReason.Unknown) ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			else if (tmp1 == global::Protos.OutcomeReason.Energy) ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			else ProtoBuf.ProtoWriter.ThrowEnumException(writer, enumValue0);
		} else {
		}
		// This is a single optional message. A null inventory writes nothing, while a non-null but
		// empty one still writes a header and a zero-length body.
		global::Protos.Inventory firstValue0 = obj.PlayerInventory;
		if ((object)firstValue0 != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken writeToken3 = global::ProtoBuf.ProtoWriter.StartSubItem((object)firstValue0, writer);
			Write(firstValue0, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(writeToken3, writer);
		} else {
		}
		// The reward entries are repeated one entry per field 10, in list order.
		List<global::Protos.InventoryDelta> list1 = obj.BattleAward;
		if (list1 != null) {
			List<global::Protos.InventoryDelta>.Enumerator enumerator1 = list1.GetEnumerator();
			while (enumerator1.MoveNext()) {
				global::Protos.InventoryDelta listValue1 = enumerator1.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken4 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue1, writer);
				Write(listValue1, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken4, writer);
			}
		}
		List<global::Protos.Unit> list2 = obj.Unit;
		if (list2 != null) {
			List<global::Protos.Unit>.Enumerator enumerator2 = list2.GetEnumerator();
			while (enumerator2.MoveNext()) {
				global::Protos.Unit listValue2 = enumerator2.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken5 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue2, writer);
				Write(listValue2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken5, writer);
			}
		}
		// These player counters use plain Variant. A negative int would cost ten bytes, so they
		// are expected to be zero or positive.
		int intValue = obj.PlayerLevel;
		if (intValue != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue, writer);
		} else {
		}
		int intValue0 = obj.PlayerXp;
		if (intValue0 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue0, writer);
		} else {
		}
		int intValue1 = obj.PlayerCurrentLevelXp;
		if (intValue1 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue1, writer);
		} else {
		}
		int intValue2 = obj.PlayerNextLevelXp;
		if (intValue2 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue2, writer);
		} else {
		}
		int intValue3 = obj.PlayerTrophies;
		if (intValue3 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue3, writer);
		} else {
		}
		// The trophy change can be negative, so it uses SignedVariant, which is zigzag encoded.
		// For example, -3 is sent as 5, and 3 as 6. Both take one byte instead of the ten a plain
		// varint would need for -3.
		int intValue4 = obj.TrophiesDelta;
		if (intValue4 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.SignedVariant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue4, writer);
		} else {
		}
		// The times are 64-bit varints. A zero time is treated as unset and omitted.
		long longValue0 = obj.CurrentServerTime;
		if (longValue0 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(longValue0, writer);
		} else {
		}
		long longValue1 = obj.StaminaFullTime;
		if (longValue1 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(longValue1, writer);
		} else {
		}
		long longValue2 = obj.EnergyFullTime;
		if (longValue2 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(longValue2, writer);
		} else {
		}
		// The replay award is a single InventoryDelta here, unlike the repeated BattleAward in
		// field 10.
		global::Protos.InventoryDelta firstValue1 = obj.ReplayAward;
		if ((object)firstValue1 != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken writeToken6 = global::ProtoBuf.ProtoWriter.StartSubItem((object)firstValue1, writer);
			Write(firstValue1, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(writeToken6, writer);
		} else {
		}
		// Gain and loss are sent as separate non-negative counts, each on a plain Variant, rather
		// than as one signed delta.
		int intValue5 = obj.ReplayTrophiesGain;
		if (intValue5 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue5, writer);
		} else {
		}
		int intValue6 = obj.ReplayTrophiesLoss;
		if (intValue6 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue6, writer);
		} else {
		}
		// False is the default for the bool fields and is never written. Only true appears on the
		// wire, as 1.
		bool boolValue = obj.RateThisApp;
		if (boolValue != false) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(boolValue, writer);
		} else {
		}
		// Field numbers do not have to be consecutive. They must stay fixed once peers rely on
		// them, because readers match fields by number, not by position.
		List<global::Protos.BattleTip> list3 = obj.BattleTip;
		if (list3 != null) {
			List<global::Protos.BattleTip>.Enumerator enumerator3 = list3.GetEnumerator();
			while (enumerator3.MoveNext()) {
				global::Protos.BattleTip listValue3 = enumerator3.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken7 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue3, writer);
				Write(listValue3, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken7, writer);
			}
		}
		// The player's runes and the enemy's runes share the Rune message type and differ only by
		// field number, 28 versus 29.
		List<global::Protos.Rune> list4 = obj.Rune;
		if (list4 != null) {
			List<global::Protos.Rune>.Enumerator enumerator4 = list4.GetEnumerator();
			while (enumerator4.MoveNext()) {
				global::Protos.Rune listValue4 = enumerator4.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken8 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue4, writer);
				Write(listValue4, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken8, writer);
			}
		}
		// The enemy runes are written after the player runes. Each list keeps its own order on the
		// wire.
		List<global::Protos.Rune> list5 = obj.EnemyRune;
		if (list5 != null) {
			List<global::Protos.Rune>.Enumerator enumerator5 = list5.GetEnumerator();
			while (enumerator5.MoveNext()) {
				global::Protos.Rune listValue5 = enumerator5.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken9 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue5, writer);
				Write(listValue5, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken9, writer);
			}
		}
		int intValue7 = obj.WinStreak;
		if (intValue7 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue7, writer);
		} else {
		}
		bool boolValue0 = obj.CanRequestAlly;
		if (boolValue0 != false) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(boolValue0, writer);
		} else {
		}
		int intValue8 = obj.XpRuneBonus;
		if (intValue8 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue8, writer);
		} else {
		}
		// Achievements, gallery entries and game changer effects each go out one message per
		// element. A null element would reach the nested Write and StartSubItem.
		List<global::Protos.Achievement> list6 = obj.Achievement;
		if (list6 != null) {
			List<global::Protos.Achievement>.Enumerator enumerator6 = list6.GetEnumerator();
			while (enumerator6.MoveNext()) {
				global::Protos.Achievement listValue6 = enumerator6.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken10 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue6, writer);
				Write(listValue6, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken10, writer);
			}
		}
		List<global::Protos.GalleryEntry> list7 = obj.GalleryEntry;
		if (list7 != null) {
			List<global::Protos.GalleryEntry>.Enumerator enumerator7 = list7.GetEnumerator();
			while (enumerator7.MoveNext()) {
				global::Protos.GalleryEntry listValue7 = enumerator7.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken11 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue7, writer);
				Write(listValue7, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken11, writer);
			}
		}
		int intValue9 = obj.PlayerMaxBanners;
		if (intValue9 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue9, writer);
		} else {
		}
		List<global::Protos.GameChangerEffect> list8 = obj.GameChangerEffect;
		if (list8 != null) {
			List<global::Protos.GameChangerEffect>.Enumerator enumerator8 = list8.GetEnumerator();
			while (enumerator8.MoveNext()) {
				global::Protos.GameChangerEffect listValue8 = enumerator8.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken12 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue8, writer);
				Write(listValue8, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken12, writer);
			}
		}
		int intValue10 = obj.XpBannerAwardBonus;
		if (intValue10 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue10, writer);
		} else {
		}
		int intValue11 = obj.TrophyBannerAwardBonus;
		if (intValue11 != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(intValue11, writer);
		} else {
		}
		// The player's and the enemy's equipped runes share a type and are told apart only by
		// field number, 41 versus 42.
		List<global::Protos.UnitEquippedRune> list9 = obj.UnitEquippedRune;
		if (list9 != null) {
			List<global::Protos.UnitEquippedRune>.Enumerator enumerator9 = list9.GetEnumerator();
			while (enumerator9.MoveNext()) {
				global::Protos.UnitEquippedRune listValue9 = enumerator9.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken13 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue9, writer);
				Write(listValue9, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken13, writer);
			}
		}
		List<global::Protos.UnitEquippedRune> list10 = obj.EnemyUnitEquippedRune;
		if (list10 != null) {
			List<global::Protos.UnitEquippedRune>.Enumerator enumerator10 = list10.GetEnumerator();
			while (enumerator10.MoveNext()) {
				global::Protos.UnitEquippedRune listValue10 = enumerator10.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken14 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue10, writer);
				Write(listValue10, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken14, writer);
			}
		}
		// Rank and LossOffer are optional single messages and are omitted when null.
		global::Protos.Rank firstValue2 = obj.PlayerRank;
		if ((object)firstValue2 != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken writeToken15 = global::ProtoBuf.ProtoWriter.StartSubItem((object)firstValue2, writer);
			Write(firstValue2, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(writeToken15, writer);
		} else {
		}
		global::Protos.LossOffer firstValue3 = obj.LossOffer;
		if ((object)firstValue3 != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken writeToken16 = global::ProtoBuf.ProtoWriter.StartSubItem((object)firstValue3, writer);
			Write(firstValue3, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(writeToken16, writer);
		} else {
		}
		// AwardDelayedLoot is written only when true.
		bool boolValue1 = obj.AwardDelayedLoot;
		if (boolValue1 != false) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(boolValue1, writer);
		} else {
		}
		// The per-unit battle data is written last among the known fields. The field order follows
		// increasing field number, which readers accept but do not require.
		List<global::Protos.UnitBattleData> list11 = obj.UnitBattleData;
		if (list11 != null) {
			List<global::Protos.UnitBattleData>.Enumerator enumerator11 = list11.GetEnumerator();
			while (enumerator11.MoveNext()) {
				global::Protos.UnitBattleData listValue11 = enumerator11.Current;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken writeToken17 = global::ProtoBuf.ProtoWriter.StartSubItem((object)listValue11, writer);
				Write(listValue11, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(writeToken17, writer);
			}
		}
		// Unknown fields captured when this object was read are appended after all the known
		// fields. This lets data from newer peers pass through unchanged. It must stay after the
		// known fields so that it does not split a sub-item.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
	}
}
