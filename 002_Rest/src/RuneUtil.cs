/*
 * Converts runes between the Protos.Rune message and the RuneDO domain object, orders RuneDO lists
 * for display, and reports rune expirations as telemetry while keeping the latest reported
 * inventory expiry time in LocalPrefs. The two converters mirror each other field for field, with
 * NewlyOwned carried on the rune's RuneDef rather than on the rune itself.
 */
using System.Collections.Generic;

public class RuneUtil
{
	public const string EMPTY_RUNE_SLOT_ASSET = "tex.empty_rune_slot";
	public const string ADD_RUNE_SLOT_ASSET = "tex.add_rune_slot";
	private const string LAST_REPORTED_RUNE_EXPIRATION_KEY = "LAST_REPORTED_RUNE_EXPIRATION";

	public static RuneDO CreateRuneDO(Protos.Rune protoRune)
	{
		RuneDO rune = new RuneDO () {
			ExpireTime = protoRune.ExpireTime,
			UUID = protoRune.Id,
			InventoryExpireTime = protoRune.InventoryExpireTime,
			DefinitionId = protoRune.RuneDefId,
		};

		rune.RuneDef.NewlyOwned = protoRune.NewlyOwned;

		return rune;
	}

	public static Protos.Rune ToProtoRune(RuneDO rune)
	{
		Protos.Rune protoRune = new Protos.Rune();

		protoRune.ExpireTime = rune.ExpireTime;
		protoRune.Id = rune.UUID;
		protoRune.InventoryExpireTime = rune.InventoryExpireTime;
		protoRune.RuneDefId = rune.DefinitionId;
		protoRune.NewlyOwned = rune.RuneDef.NewlyOwned;

		return protoRune;
	}

	public List<Protos.Rune> ToProtoRunes(List<RuneDO> runes)
	{
		List<Protos.Rune> protoRunes = new List<Protos.Rune>();

		foreach (RuneDO rune in runes)
		{
			protoRunes.Add(ToProtoRune(rune));
		}

		return protoRunes;
	}

	/// <summary>
	/// Comparison for List.Sort: higher Rarity, BuffType, BuffValue and Duration come first, and
	/// only when all of those tie does the earlier InventoryExpireTime win. For example, a with
	/// Rarity 3 and b with Rarity 1 gives b.CompareTo(a) below zero, so a sorts ahead.
	/// </summary>
	public static int RuneSortHelper (RuneDO a, RuneDO b)
	{
		int retValue = b.Rarity.CompareTo (a.Rarity);
		if (retValue == 0)
		{
			retValue = b.BuffType.CompareTo (a.BuffType);
		}
		if (retValue == 0)
		{
			retValue = b.BuffValue.CompareTo (a.BuffValue);
		}
		if (retValue == 0)
		{
			retValue = b.Duration.CompareTo (a.Duration);
		}
		if (retValue == 0)
		{
			retValue = a.InventoryExpireTime.CompareTo (b.InventoryExpireTime);
		}
		return retValue;
	}

	public static long GetLastReportedRuneExpireTime()
	{
		// Returns 0 when nothing has been reported yet.
		return Injector.Instance.Get<LocalPrefs>().GetLong(LAST_REPORTED_RUNE_EXPIRATION_KEY, 0L);
	}

	public static void ReportRuneExpiration(RuneDO rune)
	{
		Injector.Instance.Get<PrototypeSynergyService>().SendRequiredTelemetryEvent(2551,
			SynergyTrackingEventKey.Custom, rune.DefinitionId,
			SynergyTrackingEventKey.Custom, rune.Rarity.ToString(),
			SynergyTrackingEventKey.Custom, Injector.Instance.Get<Domain>().Player.Level.ToString());

		// Only raises the stored value, so it holds the latest expiry reported so far even when
		// runes are reported out of order.
		if (rune.InventoryExpireTime > GetLastReportedRuneExpireTime())
		{
			Injector.Instance.Get<LocalPrefs>().SetLong(LAST_REPORTED_RUNE_EXPIRATION_KEY, rune.InventoryExpireTime, true);
		}
	}
}
