/*
 * Helpers for gear: converting between protocol messages and GearDO by copying two ids, appraising
 * gold value by rarity, building localized rich-text strings for rarity, restrictions and
 * description, looking up or lazily creating a placeholder tome definition, and checking whether a
 * unit wears or may wear a gear definition. Shared data comes from the Domain obtained through the
 * Injector. All text goes through the LocalizationManager that is passed in.
 */
using System;
using System.Collections.Generic;

public class GearUtil
{
    public static GearDO CreateGearDO(Protos.Gear protoGear)
    {
        // Only the instance id and the definition id are set.
        return new GearDO()
        {
            Id = protoGear.GearId,
            DefinitionId = protoGear.GearDefId
        };
    }

    public static List<GearDO> CreateGearDO(List<Protos.Gear> protoGear)
    {
        // Applies the same mapping to a whole list, preserving order; an empty input gives an
        // empty list.
        List<GearDO> gearDoList = new List<GearDO>();
        foreach (Protos.Gear protoGear1 in protoGear)
            gearDoList.Add(new GearDO()
            {
                Id = protoGear1.GearId,
                DefinitionId = protoGear1.GearDefId
            });
        return gearDoList;
    }

    public static Protos.Gear ToProtoGear(GearDO rune)
    {
        // Reverse mapping back to the message form, again copying only the two ids.
        return new Protos.Gear()
        {
            GearId = rune.Id,
            GearDefId = rune.DefinitionId
        };
    }

    public static int AppraiseGearValue(GearDefinitionDO gearDO)
    {
        int[] gearRarityGoldValues = Injector.Instance.Get<Domain>(null, null).GearRarityGoldValues;
        // The table is indexed by rarity minus one, so rarity 1 reads entry 0; a rarity beyond the
        // table's end appraises at 0 gold.
        int index = (int)(gearDO.Rarity - 1);
        if (index >= gearRarityGoldValues.Length)
            return 0;
        return gearRarityGoldValues[index];
    }

    public static string BuildRarityString(GearDefinitionDO gearDO, LocalizationManager lm)
    {
        // Wraps the localized rarity name in a rich-text color tag; the key is GEAR_RARITY_ plus
        // the upper-cased enum name, e.g. Mythic gives GEAR_RARITY_MYTHIC.
        string str = string.Empty + "<color=" + RarityUtils.GetHexColor(gearDO.Rarity) + ">";
        return (str + lm.Localize("GEAR_RARITY_" + gearDO.Rarity.ToString().ToUpper())) + "</color>";
    }

    public static string BuildGroupString(GearDefinitionDO gearDO, LocalizationManager lm)
    {
        // A category override replaces the computed list entirely, still behind the title prefix.
        if (!string.IsNullOrEmpty(gearDO.CategoryOverride))
            return lm.Localize("GEAR_LIMITED_TITLE") + lm.Localize(gearDO.CategoryOverride);
        string str = string.Empty;
        foreach (GearDefinitionDO.CategoryFilter category in gearDO.Categories)
        {
            // The title is added once, before the first category, and later categories are
            // comma-separated: filters A and B give title + A + ", " + B.
            if (!string.IsNullOrEmpty(str))
                str += ", ";
            else
                str = lm.Localize("GEAR_LIMITED_TITLE");
            str += lm.Localize(category.LocalizationKey);
            // Rarity filters get an extra localized suffix after their name.
            if (category.Type == GearDefinitionDO.CategoryType.CATEGORY_TYPE_RARITY)
                str = str + " " + lm.Localize("GEAR_RARITY_HEROES_TEXT");
        }
        // No categories means no restriction, shown as the title plus a no-limitations text.
        if (string.IsNullOrEmpty(str))
            str = lm.Localize("GEAR_LIMITED_TITLE") + lm.Localize("GEAR_NO_LIMITATIONS");
        return str;
    }

    public static string BuildDescriptionString(GearDefinitionDO gearDO, LocalizationManager lm)
    {
        // A rune override replaces the rune list; either way the localized description comes
        // first, then a line break.
        if (!string.IsNullOrEmpty(gearDO.RuneOverride))
            return lm.Localize(gearDO.Description) + "\n" + lm.Localize(gearDO.RuneOverride);
        string str = string.Empty;
        // Rune texts are joined with single spaces; with no runes, the result ends in the bare
        // line break.
        foreach (string runeKey in gearDO.RuneKeys)
        {
            if (!string.IsNullOrEmpty(str))
                str += " ";
            str += lm.Localize(runeKey);
        }
        return lm.Localize(gearDO.Description) + "\n" + str;
    }

    public static GearDefinitionDO GetFakeTomeGearDefintion()
    {
        Domain domain = Injector.Instance.Get<Domain>(null, null);
        // Looked up by a fixed id; on the first call the definition is built and added to the
        // domain's dictionary, so later calls return that same object.
        GearDefinitionDO gearDefinition = domain.GearDefinitions.GetGearDefinition("fake_tome_87f01f25-dea9-4f55-b91d-ab0eadfa4bbd");
        if (gearDefinition == null)
        {
            GearDefinitionDO.CategoryFilter[] categoryFilterArray = new GearDefinitionDO.CategoryFilter[1];
            int index = 0;
            GearDefinitionDO.CategoryFilter categoryFilter = new GearDefinitionDO.CategoryFilter();
            categoryFilter.Type = GearDefinitionDO.CategoryType.CATEGORY_TYPE_RARITY;
            // Its single filter is a rarity filter with value "5", which UnitCanWearGear checks
            // against the unit's rarity text.
            categoryFilter.Value = "5";
            categoryFilterArray[index] = categoryFilter;
            GearDefinitionDO.CategoryFilter[] collection = categoryFilterArray;
            GearDefinitionDO gearDefinitionDo = new GearDefinitionDO();
            gearDefinitionDo.Id = "fake_tome_87f01f25-dea9-4f55-b91d-ab0eadfa4bbd";
            gearDefinitionDo.Icon = "tex.Ico_Gear_TomeOfAscension";
            gearDefinitionDo.Title = "TOME_POPUP_TITLE";
            gearDefinitionDo.Description = "TOME_POPUP_DESC";
            gearDefinitionDo.Rarity = RarityEnum.Mythic;
            gearDefinitionDo.Categories = new List<GearDefinitionDO.CategoryFilter>(collection);
            gearDefinitionDo.RuneKeys = new List<string>();
            gearDefinition = gearDefinitionDo;
            domain.GearDefinitions.GearDefinitions.Add("fake_tome_87f01f25-dea9-4f55-b91d-ab0eadfa4bbd", gearDefinition);
        }
        return gearDefinition;
    }

    public static bool UnitIsWearingGear(UnitDO unitDO, GearDefinitionDO gearDO)
    {
        using (List<GearDO>.Enumerator enumerator = unitDO.GearSlots.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                GearDO gear = enumerator.Current;
                // Null slots are skipped; a slot matches when its definition id equals the given
                // one.
                if (gear != null && !(gear.GearDefintion.Id != gearDO.Id))
                    return true;
            }
        }
        return false;
    }

    public static bool UnitCanWearGear(UnitDefinitionDO unitDO, GearDefinitionDO gearDO)
    {
        // Each filter either matches or fails; a filter whose type has no case below does neither.
        bool anyCategoryMatched = false;
        bool anyCategoryFailed = false;
        foreach (GearDefinitionDO.CategoryFilter category in gearDO.Categories)
        {
            switch (category.Type)
            {
                case GearDefinitionDO.CategoryType.CATEGORY_TYPE_TAG:
                    bool hasTag = false;
                    foreach (string tag in unitDO.Tags)
                    {
                        // Tag, faction, group, specialty and initiative comparisons ignore case.
                        if (string.Compare(tag, category.Value, true) == 0)
                            hasTag = true;
                    }
                    if (hasTag)
                    {
                        anyCategoryMatched = true;
                        break;
                    }
                    anyCategoryFailed = true;
                    break;
                case GearDefinitionDO.CategoryType.CATEGORY_TYPE_FACTION:
                    bool hasFaction = false;
                    foreach (UnitFaction unitFaction in unitDO.Faction.AsList())
                    {
                        if (string.Compare(unitFaction.ToString(), category.Value, true) == 0)
                            hasFaction = true;
                    }
                    if (hasFaction)
                    {
                        anyCategoryMatched = true;
                        break;
                    }
                    anyCategoryFailed = true;
                    break;
                case GearDefinitionDO.CategoryType.CATEGORY_TYPE_GROUP:
                    bool inGroup = false;
                    foreach (string group in unitDO.Groups)
                    {
                        if (string.Compare(group, category.Value, true) == 0)
                            inGroup = true;
                    }
                    if (inGroup)
                    {
                        anyCategoryMatched = true;
                        break;
                    }
                    anyCategoryFailed = true;
                    break;
                case GearDefinitionDO.CategoryType.CATEGORY_TYPE_SPECIALTY:
                    bool hasSpecialty = false;
                    foreach (string specialty in unitDO.Specialties)
                    {
                        if (string.Compare(specialty, category.Value, true) == 0)
                            hasSpecialty = true;
                    }
                    if (hasSpecialty)
                    {
                        anyCategoryMatched = true;
                        break;
                    }
                    anyCategoryFailed = true;
                    break;
                case GearDefinitionDO.CategoryType.CATEGORY_TYPE_RARITY:
                    // Rarity is compared with CompareTo, which is case-sensitive, unlike the other
                    // checks.
                    if (unitDO.Rarity.ToString().CompareTo(category.Value) == 0)
                    {
                        anyCategoryMatched = true;
                        break;
                    }
                    anyCategoryFailed = true;
                    break;
                case GearDefinitionDO.CategoryType.CATEGORY_TYPE_INITIATIVE:
                    if (string.Compare(unitDO.Initiative.ToString(), category.Value, true) == 0)
                    {
                        anyCategoryMatched = true;
                        break;
                    }
                    anyCategoryFailed = true;
                    break;
            }
        }
        // No filters means any unit may wear it; with CategoriesSemanticAnd every filter must
        // match, otherwise one match is enough. E.g. filters faction BLUE and tag X on a blue unit
        // without X give false under AND and true under OR.
        return gearDO.Categories.Count == 0 ? true : gearDO.CategoriesSemanticAnd ? !anyCategoryFailed : anyCategoryMatched;
    }
}
