// Stand-in for the game's server: the one in-memory player and the data it is answered from.
using System;
using System.Collections.Generic;
using System.IO;
using Protos;

/// <summary>
/// The player the handlers read and change (its wallet, roster, squads, runes, gear, maps and
/// guild), the credentials of its sign-in, and the battles it fought. A reset goes back to the
/// data file's player.
/// </summary>
public class GameState
{
	private readonly string _dataFile;
	private int _lastId;
	private string _dataText;

	public GameState(string dataFile)
	{
		_dataFile = dataFile;
		Reset();
	}

	public GameDataFile Data { get; private set; }
	public PlayerResponse Player { get; private set; }
	public AllyList Allies { get; private set; }
	public List<BattleRecord> History { get; private set; }
	public Dictionary<string, BattleReplay> Replays { get; private set; }
	public string AuthId { get; private set; }
	public string AuthToken { get; private set; }
	public bool FacebookLinked { get; set; }
	public bool FacebookLinkIncentivePaid { get; set; }

	public static long Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// The player, its allies and its battles as the data file gives them; the sign-in stays.
	/// </summary>
	public void Reset()
	{
		Data = GameDataFile.Load(_dataFile);
		_dataText = File.ReadAllText(_dataFile);
		TakePlayer(Data.Player);
		Allies = Data.Allies;
		History = Data.History ?? new List<BattleRecord>();
		Replays = new Dictionary<string, BattleReplay>();
	}

	/// <summary>
	/// The player the calls after it read and change.
	/// </summary>
	public void TakePlayer(PlayerResponse player)
	{
		Player = player;
		// The player's events are the game's events.
		Player.PvpEvent.AddRange(Data.GameEvents.PvpEvent);
		Player.NexusMapEvent.AddRange(Data.GameEvents.NexusMapEvent);
	}

	/// <summary>
	/// Mints a fresh id and token, which the calls after it must carry.
	/// </summary>
	public void SignIn()
	{
		AuthId = NewId("auth");
		AuthToken = Guid.NewGuid().ToString("N");
	}

	public void SignOut()
	{
		AuthId = null;
		AuthToken = null;
	}

	public bool IsSignedIn(string authId, string authToken)
	{
		return authId == AuthId && authToken == AuthToken;
	}

	/// <summary>
	/// An id of the prefix that names nothing the data file already holds.
	/// </summary>
	public string NewId(string prefix)
	{
		string id;
		do
		{
			id = prefix + "-" + ++_lastId;
		}
		while (_dataText.Contains("\"" + id + "\""));
		return id;
	}

	public int Amount(int itemId)
	{
		InventoryItem item = Player.Inventory.Item.Find(i => i.Id == itemId);
		return item == null ? 0 : item.Quantity;
	}

	public void Add(int itemId, int quantity)
	{
		InventoryItem item = Player.Inventory.Item.Find(i => i.Id == itemId);
		if (item == null)
		{
			item = new InventoryItem { Id = itemId };
			Player.Inventory.Item.Add(item);
		}
		item.Quantity += quantity;
	}

	/// <summary>
	/// Takes a price; refuses the call when the player has too little.
	/// </summary>
	public void Take(int itemId, int quantity)
	{
		if (Amount(itemId) < quantity)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Not enough of item " + itemId + ": " + Amount(itemId) + " < " + quantity);
		}
		Add(itemId, -quantity);
	}

	/// <summary>
	/// Adds a copy of an award to the player: its items to the wallet, its units, runes and gear
	/// to the player's lists. Returns the copy, ids and all.
	/// </summary>
	public InventoryDelta Grant(InventoryDelta award)
	{
		award = Identify(award);
		foreach (InventoryItem item in award.Item)
		{
			Add(item.Id, item.Quantity);
		}
		Player.Unit.AddRange(award.Unit);
		Player.Rune.AddRange(award.Rune);
		Player.Gear.AddRange(award.Gear);
		return award;
	}

	/// <summary>
	/// A copy of an award whose units, runes and gear are given ids when they have none, a rune
	/// without an inventory expiry one the game data's rune inventory lifetime from now.
	/// </summary>
	public InventoryDelta Identify(InventoryDelta award)
	{
		if (award == null)
		{
			return new InventoryDelta();
		}
		award = (InventoryDelta)new GameSerializer().DeepClone(award);
		foreach (Unit unit in award.Unit)
		{
			unit.Id = string.IsNullOrEmpty(unit.Id) ? NewId("unit") : unit.Id;
		}
		foreach (Rune rune in award.Rune)
		{
			rune.Id = string.IsNullOrEmpty(rune.Id) ? NewId("rune") : rune.Id;
			rune.InventoryExpireTime = rune.InventoryExpireTime == 0 ? Now() + Data.RuneInventoryLifetime : rune.InventoryExpireTime;
		}
		foreach (Gear gear in award.Gear)
		{
			gear.GearId = string.IsNullOrEmpty(gear.GearId) ? NewId("gear") : gear.GearId;
		}
		return award;
	}

	public Unit FindUnit(string unitId)
	{
		Unit unit = Player.Unit.Find(u => u.Id == unitId);
		if (unit == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No unit " + unitId);
		}
		return unit;
	}

	public UnitDef Def(int definitionId)
	{
		return Data.GameData.Units.Find(d => d.Id == definitionId);
	}

	public Squad FindSquad(int squadIndex)
	{
		Squad squad = Player.Squad.Find(s => s.SquadIndex == squadIndex);
		if (squad == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No squad " + squadIndex);
		}
		return squad;
	}

	/// <summary>
	/// The units a squad's cells name.
	/// </summary>
	public List<Unit> SquadUnits(Squad squad)
	{
		return squad.Cell.ConvertAll(cell => FindUnit(cell.UnitId));
	}

	public GetRosterResponse Roster()
	{
		GetRosterResponse roster = new GetRosterResponse { SquadSlotsAvailable = Player.SquadSlotsAvailable, Gallery = Player.Gallery };
		roster.Unit.AddRange(Player.Unit);
		roster.Squad.AddRange(Player.Squad);
		return roster;
	}
}
