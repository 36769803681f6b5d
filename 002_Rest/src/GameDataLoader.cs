/*
 * Turns each section of a protobuf game data reply into domain definition objects and stores them
 * in the injected Domain's collections, then writes the raw reply bytes to a file under Unity's
 * persistent data path. DataReceived drives the whole pass. CreateUnitDefinition looks up xp and
 * fortify tables that were filled earlier in that same pass, so the order of steps inside
 * DataReceived matters. ClearGameDataCache removes the written file.
 */
using System.Collections.Generic;
using System.IO;
using Protos;
using UnityEngine;

/// <summary>
/// Fills the domain's definitions from a game data reply: xp tables and fortify tables first, as
/// the unit definitions refer to them, then units, runes, gear, keys, vouchers, guild icons,
/// tutorial messages and the nexus maps. The reply's bytes are kept on disk as the game data cache.
/// </summary>
public class GameDataLoader : ILoggable
{
	private const string CACHE_FILE_NAME = "GameData.bytes";

	[Inject]
	private Domain _domain;

	/// <summary>
	/// Both DataReceived and ClearGameDataCache go through this property, so they name the same
	/// file.
	/// </summary>
	private static string CacheFilePath
	{
		get { return Path.Combine(Application.persistentDataPath, CACHE_FILE_NAME); }
	}

	public void DataReceived(GameDataRequest request, GameDataResponse response, byte[] resultBytes)
	{
		foreach (Protos.XpTable table in response.XpTable)
		{
			// Rows are added in the reply's order. A table name that appears twice replaces the
			// earlier table, because the assignment below overwrites by key.
			XpTableDO tableDO = new XpTableDO();
			foreach (XpTableRow row in table.Row)
			{
				tableDO.AddRow(row.Index, row.Xp);
			}
			_domain.XpTablesDO.XpTables[table.Name] = tableDO;
		}

		// The calculator is filled first because the fortify table collection's Populate is handed
		// it next.
		_domain.FortifyBonusCalculator.Populate(response.FortifyData);
		_domain.FortifyTableCollection.Populate(response.Archetype, _domain.UnitDefinitions, _domain.FortifyBonusCalculator);

		// Units must come after the xp and fortify tables, since CreateUnitDefinition looks up
		// both for each unit. A repeated unit id keeps the last definition.
		foreach (UnitDef unit in response.Units)
		{
			_domain.UnitDefinitions.UnitDefinitions[unit.Id] = CreateUnitDefinition(unit);
		}

		foreach (RuneDef rune in response.Runes)
		{
			_domain.RuneDefinitions.RuneDefinitions[rune.Id] = new RuneDefinitionDO
			{
				Id = rune.Id,
				BuffType = rune.BuffType,
				BuffValue = rune.BuffValue,
				BuffTypeIcon = rune.BuffTypeIcon,
				Duration = rune.Duration,
				Icon = rune.Icon,
				Prefab = rune.Prefab,
				Rarity = rune.Rarity,
				CraftTo = rune.CraftToId,
			};
		}

		// Gear is built into a fresh dictionary and then swapped in whole, so no gear from an
		// earlier reply survives. Units and runes, by contrast, are written over by id.
		Dictionary<string, GearDefinitionDO> gearDefinitions = new Dictionary<string, GearDefinitionDO>();
		foreach (GearDef gear in response.Gear)
		{
			GearDefinitionDO gearDO = new GearDefinitionDO
			{
				Id = gear.Id,
				Title = gear.Title,
				Description = gear.Description,
				Icon = gear.GearIcon,
				Rarity = (RarityEnum)gear.Rarity,
				RuneKeys = gear.RuneLocKeys,
				RuneOverride = gear.RuneLocOverride,
				CategoryOverride = gear.CategoryLocOverride,
				CategoriesSemanticAnd = gear.CatgeoriesSemanticAnd,
				Categories = new List<GearDefinitionDO.CategoryFilter>(),
			};
			foreach (Protos.CategoryFilter category in gear.Categories)
			{
				gearDO.Categories.Add(new GearDefinitionDO.CategoryFilter { Type = GearDefinitionDO.ParseEnum(category.Type), Value = category.Value });
			}
			gearDefinitions[gear.Id] = gearDO;
		}
		_domain.GearDefinitions.GearDefinitions = gearDefinitions;
		_domain.GearRarityGoldValues = response.GearRarityGoldValue.ToArray();

		foreach (Key key in response.KeyDef)
		{
			// Keys, vouchers and tutorial messages are appended rather than keyed, so each call
			// adds its entries after any already present. A missing highlight colour gives white.
			// Otherwise the byte channels are scaled to 0–1: for example R 255, G 128, B 0 becomes
			// (1, about 0.502, 0), with alpha 1.
			_domain.NexusKeyDefinitions.NexusKeyDefinitions.Add(new NexusKeyDefinitionDO
			{
				InventoryId = key.InventoryId,
				InventoryName = key.Name,
				InventoryMax = key.MaxQuantity,
				SmallIcon = key.SmallIcon,
				LargeIcon = key.LargeIcon,
				TintColor = key.HighlightColor == null ? Color.white
					: new Color(key.HighlightColor.R / 255f, key.HighlightColor.G / 255f, key.HighlightColor.B / 255f),
			});
		}

		foreach (Voucher voucher in response.VoucherDef)
		{
			_domain.PackVoucherDefinitions.PackVoucherDefinitions.Add(new PackVoucherDefinitionDO
			{
				InventoryId = voucher.InventoryId,
				InventoryName = voucher.Name,
				SmallIcon = voucher.SmallIcon,
				LargeIcon = voucher.LargeIcon,
				InsufficientFundsTitleLocKey = voucher.UnaffordableTitleKey,
				InsufficientFundsMessageLocKey = voucher.UnaffordableMessageKey,
			});
		}

		foreach (GuildIcon icon in response.GuildIcon)
		{
			// Icons are keyed by the reply's index, not by their position in the list.
			_domain.GuildIconList.GuildIcons[icon.Index] = icon.TextureName;
		}

		foreach (Protos.TutorialMessage message in response.TutorialMessage)
		{
			_domain.TutorialMessages.TutorialMessages.Add(new TutorialMessageDO
			{
				Id = message.Id,
				Title = message.Title,
				Message = message.Message,
				SubMessage = message.Submessage,
				Icon = message.Icon,
			});
		}

		// Nexus maps come last because their Populate is handed the unit and rune definitions
		// filled above.
		_domain.NexusMapDefinitionCollection.Populate(response.NexusMap, _domain.UnitDefinitions, _domain.RuneDefinitions);

		// The file is written only after every section has loaded, so if an earlier step throws,
		// the file stays as it was. WriteAllBytes replaces any existing file.
		File.WriteAllBytes(CacheFilePath, resultBytes);
	}

	/// <summary>
	/// Deletes the cached reply, so the next start loads the game data from the server.
	/// </summary>
	public void ClearGameDataCache()
	{
		if (File.Exists(CacheFilePath))
		{
			File.Delete(CacheFilePath);
		}
	}

	/// <summary>
	/// A unit without an archetype of its own takes the default fortify table.
	/// </summary>
	private UnitDefinitionDO CreateUnitDefinition(UnitDef unit)
	{
		// The unit's own archetype is tried before the default table. This lookup relies on
		// DataReceived having populated the fortify tables first.
		FortifyTableDefinitionDO fortifyTable = _domain.FortifyTableCollection.FindTable(unit.Archetype) ?? _domain.FortifyTableCollection.FindDefaultTable();
		// LevelTable and ConsumeLevelTable are found by reference name among the xp tables stored
		// at the start of DataReceived. Each unit gets its own new ConsumeProgressionTableDO.
		UnitDefinitionDO definition = new UnitDefinitionDO
		{
			Id = unit.Id,
			DefaultName = unit.Name,
			Rarity = unit.Rarity,
			Stars = unit.StarCount,
			ThumbImage = unit.ThumbImage,
			UnitPrefab = unit.UnitPrefab,
			BasePrefab = unit.BasePrefab,
			FactionPrefab = unit.FactionPrefab,
			PromotionLevel = unit.PromotionLevel,
			MaxPromotionLevel = unit.MaxPromotionLevel,
			PromoteTo = unit.PromoteTo,
			PromoteGroup = unit.PromoteGroup,
			MaxLevel = unit.MaxLevel,
			BaseHealth = unit.BaseHealth,
			BasePower = unit.BasePower,
			HealthChangePerLevel = unit.LevelChangeHealth,
			PowerChangePerLevel = unit.LevelChangePower,
			MaxTrainingLevel = unit.MaxTrainingLevel,
			TrainingXpWorth = unit.TrainingXpWorth,
			AbilityKey = unit.AbilityDescription,
			AbilityUnitTarget = (AbilityUnitTargetEnum)unit.AbilityUnitTarget,
			Role = unit.Role,
			Giant = unit.Giant,
			Initiative = unit.Initiative,
			Faction = new UnitFactionDO(unit.Faction),
			FactionFormationBonus = unit.FactionFormationBonus,
			Groups = unit.Group,
			Specialties = unit.Specialty,
			Tags = unit.Tag,
			Obtainable = unit.Obtainable,
			ObtainableTime = unit.ObtainableTime,
			LoreKey = unit.LoreKey,
			TargetWeightDescriptionKey = unit.TargetWeightDescriptionKey,
			EquippedRuneDescriptionKey = unit.EquippedRuneDescriptionKey,
			LevelTable = _domain.XpTablesDO.FindTable(unit.LevelTableRef),
			ConsumeLevelTable = _domain.XpTablesDO.FindTable(unit.ConsumeLevelTableRef),
			ConsumeProgressionTable = new ConsumeProgressionTableDO(),
			ConsumeXpWorthMultiplier = unit.ConsumeXpWorthMultipler,
			StatCardHeader = unit.StatCardHeader,
			ConsumeGroup = unit.ConsumeGroup,
			ConsumePriority = unit.ConsumePriority,
			NumGearSlots = unit.NumGearSlots,
			EvoUpgradeId = unit.EvoUpgradeId,
			NoGear = unit.NoGear,
		};
		// When neither lookup finds a table, FortifyDefinitionTable keeps the value
		// UnitDefinitionDO starts with.
		if (fortifyTable != null)
		{
			definition.FortifyDefinitionTable = fortifyTable;
		}
		return definition;
	}
}
