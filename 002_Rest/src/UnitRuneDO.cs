/*
 * Builds a rune domain object from an equipped rune proto and serves its buff and icon data
 * through IRuneDO. It also tracks the units the rune is attached to, and TopIcons lists their
 * thumbnail images. DefinitionId and UUID both come from the buff type alone, so runes with the
 * same buff type share an ID.
 */
using Protos;
using System.Collections.Generic;

public class UnitRuneDO : DomainObject, IRuneDO
{
    private string _buffType;
    private string _buffTypeIcon;
    public UnitRuneDO(UnitEquippedRune rune)
    {
        _buffType = rune.BuffType;
        _buffValue = rune.BuffValue;
        _icon = rune.Icon;
        // Surrounding whitespace is trimmed; a null BuffTypeIcon would throw here.
        _buffTypeIcon = rune.BuffTypeIcon.Trim();
        _thumbIcons = new List<string>();
        _units = new List<UnitDO>();
    }

    public string BuffType
    {
        get { return _buffType; }
    }

    public string BuffValueFormatted
    {
        get
        {
            // The localization key is built from the buff type, e.g. buff type "x" gives
            // "buff-type-x-value-format", and the localized pattern then receives _buffValue as
            // {0}.
            string buffTypePattern = LocalizationManager.Instance.Localize(string.Format("buff-type-{0}-value-format", _buffType));
            return string.Format(buffTypePattern, _buffValue);
        }
    }

    private List<string> _thumbIcons;

    private List<UnitDO> _units;

    private int _buffValue;

    #region IRuneDO 

    public int BuffValue
    {
        get { return _buffValue; }
    }

    public string ThumbImage
    {
        get { return string.Empty; }
    }

    private string _icon;
    public string Icon
    {
        get { return _icon; }
    }

    public string BuffTypeIcon
    {
        get { return _buffTypeIcon; }
    }

    public string DefinitionId
    {
        // E.g. buff type "x" gives "rune-unit-x".
        get { return "rune-unit-" + _buffType; }
    }

    public string UUID
    {
        get
        {
            return DefinitionId;
        }
    }

    #endregion

    /// <summary>
    /// Clears and rebuilds the thumbnail list from scratch, keeping the order of _units.
    /// </summary>
    private void UpdateUnits(IEnumerable<UnitDO> units)
    {
        _thumbIcons.Clear();
        foreach(var unit in units)
        {
            _thumbIcons.Add(unit.UnitDef.ThumbImage);
        }
    }

    public void AddUnit(UnitDO unit)
    {
        _units.Add(unit);
        UpdateUnits(_units);
    }

    public void RemoveUnit(UnitDO unit)
    {
        // List.Remove drops only the first matching entry, so a unit added twice keeps one
        // thumbnail.
        _units.Remove(unit);
        UpdateUnits(_units);
    }

    public IEnumerable<string> TopIcons
    {
        get { return _thumbIcons; }
    }
}
