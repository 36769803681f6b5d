/// <summary>
/// Turns a currency enum value or another inventory ID into an icon name string. Defined
/// CurrencyEnum values go through the switch in GetIconFromEnum. Other IDs are looked up in the
/// Domain resolved from Injector, first among key definitions and then among pack voucher
/// definitions. When nothing matches, it logs an error and returns an empty string rather than
/// null.
/// </summary>
public class CurrencyEnumHelper : ILoggable
{
    public const string GEM_STRING = "tex.gemscurrency";
    public const string SOFT_CURRENCY_STRING = "tex.softcurrency";
    public const string TROPHY_STRING = "tex.trophy";
    public const string BANNER_STRING = "tex.ico_banner";
    public const string XP_STRING = "tex.xp_nonumber";
    public const string REVIVE_POTION_STRING = "tex.Ico_Revive";

    public const string STAMINA_STRING = "tex.Ico_PotionMagenta";
    public const string ENERGY_STRING = "tex.Ico_PotionOrange";

    public const string TOME_STRING = "tex.tomeofascension";

    /// <summary>
    /// Use this when you are unsure if the inventoryId is a currency enum or not.
    /// </summary>
    /// <param name="inventoryId">The ID of a currency or an item or a key.</param>
    public static string GetIconFromInventoryId(int inventoryId, bool smallIcon = true)
    {
        // Enum.IsDefined only accepts ints that match a named CurrencyEnum member, so every
        // currency ID returns here and never reaches the domain lookups below.
        if (System.Enum.IsDefined(typeof(CurrencyEnum), inventoryId))
        {
            return CurrencyEnumHelper.GetIconFromEnum((CurrencyEnum)inventoryId);
        }
        Domain domain = Injector.Instance.Get<Domain>(null, null);
        if (domain == null)
        {
            Log.Error("Unable to retrieve inventory icon for ID " + inventoryId + " because we have no domain.");
            return string.Empty;
        }
        // Key definitions are checked before pack vouchers, so an ID found in both yields the
        // key's icon.
        NexusKeyDefinitionDO keyDef = domain.NexusKeyDefinitions.GetKeyDefinition(inventoryId);
        if (keyDef != null)
        {
            // smallIcon defaults to true, so callers get SmallIcon unless they pass false.
            return (!smallIcon) ? keyDef.LargeIcon : keyDef.SmallIcon;
        }

        PackVoucherDefinitionDO packVoucher = domain.PackVoucherDefinitions.GetVoucherDefinition(inventoryId);
        if (packVoucher != null)
        {
            return (!smallIcon) ? packVoucher.LargeIcon : packVoucher.SmallIcon;
        }

        // The ID is neither a defined currency, a key nor a voucher, so callers receive an empty
        // string.
        Log.Error("Unable to retrieve an icon for inventory ID " + inventoryId + ".");
        return string.Empty;
    }

    public static string GetIconFromEnum(CurrencyEnum ce)
    {
        string str = string.Empty;

        switch (ce)
        {
            case CurrencyEnum.Gems:
                str = GEM_STRING;
                break;
            case CurrencyEnum.Gold:
                str = SOFT_CURRENCY_STRING;
                break;
            case CurrencyEnum.Trophy:
                str = TROPHY_STRING;
                break;
            case CurrencyEnum.Xp:
                str = XP_STRING;
                break;
            // Energy and Energy_Max share one icon, as Stamina and Stamina_Max do below.
            case CurrencyEnum.Energy:
            case CurrencyEnum.Energy_Max:
                str = ENERGY_STRING;
                break;
            case CurrencyEnum.Stamina:
            case CurrencyEnum.Stamina_Max:
                str = STAMINA_STRING;
                break;
            case CurrencyEnum.Tome:
                str = TOME_STRING;
                break;
            case CurrencyEnum.Revive_Potion:
                str = REVIVE_POTION_STRING;
                break;
            // Any member without a case of its own lands here, logs, and returns an empty string.
            default:
                str = string.Empty;
                Log.Error("Trying to get icon for unknown CurrencyEnum (" + ce + "), If you are trying to get a Unit or Rune icon use the definitions of RarityEnum");
                break;
        }

        return str;
    }
}
