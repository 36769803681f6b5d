using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rarity colours, icon and frame texture names, and stepping through the rarities. Texture names
/// are "tex." and the name of the RarityIconEnum or RarityFrameEnum value; Mythic, which those lack,
/// takes the Legendary art.
/// </summary>
public static class RarityUtils
{
	private const string TEXTURE_PREFIX = "tex.";

	private static readonly Dictionary<RarityEnum, string> HexColors = new Dictionary<RarityEnum, string>
	{
		{ RarityEnum.Undefined, "#ffffff" },
		{ RarityEnum.Common, "#ffffff" },
		{ RarityEnum.Uncommon, "#3fd14a" },
		{ RarityEnum.Rare, "#3d8dff" },
		{ RarityEnum.Epic, "#b04dff" },
		{ RarityEnum.Legendary, "#ff9f1c" },
		{ RarityEnum.Mythic, "#ff3b3b" },
	};

	/// <summary>
	/// The rarity's colour as "#rrggbb", for rich text.
	/// </summary>
	public static string GetHexColor(RarityEnum rarity)
	{
		string hex;
		return HexColors.TryGetValue(rarity, out hex) ? hex : HexColors[RarityEnum.Undefined];
	}

	public static Color GetColor(RarityEnum rarity)
	{
		string hex = GetHexColor(rarity);
		return new Color(System.Convert.ToInt32(hex.Substring(1, 2), 16) / 255f,
			System.Convert.ToInt32(hex.Substring(3, 2), 16) / 255f,
			System.Convert.ToInt32(hex.Substring(5, 2), 16) / 255f);
	}

	/// <summary>
	/// The frame a unit card of this rarity is drawn in.
	/// </summary>
	public static string GetUnitRarityFrame(RarityEnum rarity, int stars)
	{
		return TEXTURE_PREFIX + (RarityFrameEnum)WithArt(rarity);
	}

	public static string GetGearRarityFrame(RarityEnum rarity)
	{
		return TEXTURE_PREFIX + (RarityFrameEnum)WithArt(rarity);
	}

	public static string GetGearRarityFrame(Protos.Rarity rarity)
	{
		return GetGearRarityFrame((RarityEnum)(int)rarity);
	}

	/// <summary>
	/// The face-down icon of a unit reward of this rarity.
	/// </summary>
	public static string GetUnitIconFromRarityEnum(RarityEnum rarity)
	{
		return TEXTURE_PREFIX + (RarityIconEnum)WithArt(rarity);
	}

	public static string ToUnitIcon(RarityEnum rarity)
	{
		return GetUnitIconFromRarityEnum(rarity);
	}

	public static string GetRuneIconFromRarityEnum(RarityEnum rarity)
	{
		return TEXTURE_PREFIX + (RarityIconEnum)WithArt(rarity) + "_Rune";
	}

	public static string ToRuneIcon(RarityEnum rarity)
	{
		return GetRuneIconFromRarityEnum(rarity);
	}

	public static string GetGearIconFromRarityEnum(RarityEnum rarity)
	{
		return TEXTURE_PREFIX + (RarityIconEnum)WithArt(rarity) + "_Gear";
	}

	/// <summary>
	/// One unit icon for each rarity number, in order.
	/// </summary>
	public static List<string> GetUnitIconsFromRarityEnum(IEnumerable<int> rarities)
	{
		List<string> icons = new List<string>();
		foreach (int rarity in rarities)
		{
			icons.Add(GetUnitIconFromRarityEnum((RarityEnum)rarity));
		}
		return icons;
	}

	public static List<string> GetRuneIconsFromRarityEnum(IEnumerable<int> rarities)
	{
		List<string> icons = new List<string>();
		foreach (int rarity in rarities)
		{
			icons.Add(GetRuneIconFromRarityEnum((RarityEnum)rarity));
		}
		return icons;
	}

	/// <summary>
	/// The unit rarity icons without frame, Common to Legendary.
	/// </summary>
	public static List<string> GetUnityRarityBorderlessIcons()
	{
		List<string> icons = new List<string>();
		for (RarityEnum rarity = RarityEnum.Common; rarity <= RarityEnum.Legendary; rarity++)
		{
			icons.Add(GetUnitIconFromRarityEnum(rarity) + "_Borderless");
		}
		return icons;
	}

	/// <summary>
	/// Common to Mythic and round again; any other value goes to Common.
	/// </summary>
	public static RarityEnum Next(RarityEnum rarity)
	{
		return rarity >= RarityEnum.Common && rarity < RarityEnum.Mythic ? rarity + 1 : RarityEnum.Common;
	}

	/// <summary>
	/// Mythic down to Common and round again; any other value goes to Mythic.
	/// </summary>
	public static RarityEnum Previous(RarityEnum rarity)
	{
		return rarity > RarityEnum.Common && rarity <= RarityEnum.Mythic ? rarity - 1 : RarityEnum.Mythic;
	}

	private static int WithArt(RarityEnum rarity)
	{
		return rarity == RarityEnum.Mythic ? (int)RarityEnum.Legendary : (int)rarity;
	}
}
