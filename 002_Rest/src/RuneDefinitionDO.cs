/*
 * Describes a rune type with one backing field per property, each setter raising Change. It also
 * builds the localized buff value text and turns a minute count into a time span string.
 */
using System;

public class RuneDefinitionDO : DomainObject
{
    private string _Id;
    private int _Duration;
    private string _BuffType;
    private int _BuffValue;
    private string _Icon;
    private string _BuffTypeIcon;
    private string _Prefab;
    private int _Rarity;
    private string _CraftTo;
    private bool _NewlyOwned;

    public RuneDefinitionDO() {}

    public string Id
    {
        get { return _Id; }
        set { _Id = value; Change(); }
    }

    public int Duration
    {
        get { return _Duration; }
        set { _Duration = value; Change(); }
    }

    public string BuffType
    {
        get { return _BuffType; }
        set { _BuffType = value; Change(); }
    }

    public string BuffValueFormatted
    {
        get
        {
            // The lookup key embeds BuffType; for example, BuffType attack gives
            // buff-type-attack-value-format. The localized text is then used as a format string
            // with BuffValue as argument {0}.
            return string.Format(LocalizationManager.Instance.Localize(string.Format("buff-type-{0}-value-format", BuffType)), BuffValue);
        }
    }

    public int BuffValue
    {
        get { return _BuffValue; }
        set { _BuffValue = value; Change(); }
    }

    public string Icon
    {
        get { return _Icon; }
        set { _Icon = value; Change(); }
    }

    public string BuffTypeIcon
    {
        get { return _BuffTypeIcon; }
        set { _BuffTypeIcon = value; Change(); }
    }

    public string Prefab
    {
        get { return _Prefab; }
        set { _Prefab = value; Change(); }
    }

    public int Rarity
    {
        get { return _Rarity; }
        set { _Rarity = value; Change(); }
    }

    public string CraftTo
    {
        get { return _CraftTo; }
        set { _CraftTo = value; Change(); }
    }

    public bool NewlyOwned
    {
        get { return _NewlyOwned; }
        set { _NewlyOwned = value; Change(); }
    }

    public static string GetTimeSpanString(int duration)
    {
        // The value is taken as minutes: 90 gives 01:30:00 and 1500 gives 1.01:00:00.
        TimeSpan timeSpan = new TimeSpan(0, duration, 0);
        return timeSpan.ToString();
    }
}
