/*
 * Represents one owned rune: its UUID, definition id, activation expiry and inventory expiry, each
 * setter raising Change. Setting DefinitionId resolves the matching RuneDefinitionDO from the
 * Domain. Display properties such as Duration, Icon and Rarity forward to that definition, so they
 * throw while it is unresolved. Time checks compare the stored timestamps with the Domain's
 * server-adjusted current time. An ExpireTime of 0 marks a rune that has not been activated.
 */
using System.Collections.Generic;
using UnityEngine;

public class RuneDO : DomainObject, IRuneDO
{
    private string _UUID;
    private string _DefinitionId;
    private RuneDefinitionDO _runeDef;
    private long _ExpireTime;
    private long _InventoryExpireTime;
    private string[] _topIcons = new string[] { };

    public RuneDO() {}

    public string UUID
    {
        get { return _UUID; }
        set
        {
            _UUID = value;
            Change();
        }
    }

    public string DefinitionId
    {
        get { return _DefinitionId; }
        set
        {
            _DefinitionId = value;
            (_domain ?? Injector.Instance.Get<Domain>()).RuneDefinitions.RuneDefinitions.TryGetValue(_DefinitionId, out _runeDef);
            if(_runeDef == null)
            {
                InvalidRuneDefId();
            }
            Change();
        }
    }

    private void InvalidRuneDefId()
    {
        // Only debug builds log. Otherwise the rune quietly keeps a null definition.
        if (Debug.isDebugBuild)
            Debug.LogError("Invalid rune def ID " + _DefinitionId);
    }

    public RuneDefinitionDO RuneDef
    {
        get
        {
            return _runeDef;
        }
    }

    public long ExpireTime
    {
        get { return _ExpireTime; }
        set
        {
            _ExpireTime = value;
            Change();
        }
    }

    private long CurrentRuneTimeStamp()
    {
        return (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime;
    }

    public int Duration
    {
        get
        {
            return _runeDef.Duration;
        }
    }

    public string BuffType
    {
        get
        {
            return _runeDef.BuffType;
        }
    }

    public IEnumerable<string> TopIcons
    {
        get { return _topIcons; }
    }

    public string BuffValueFormatted
    {
        get
        {
            return _runeDef.BuffValueFormatted;
        }
    }

    public int BuffValue
    {
        get
        {
            return _runeDef.BuffValue;
        }
    }

    public string Icon
    {
        get
        {
            return _runeDef.Icon;
        }
    }

    public string BuffTypeIcon
    {
        get
        {
            return _runeDef.BuffTypeIcon;
        }
    }

    public string Prefab
    {
        get
        {
            return _runeDef.Prefab;
        }
    }

    public int Rarity
    {
        get
        {
            return _runeDef.Rarity;
        }
    }

    public long RemainingSeconds
    {
        get
        {
            // Negative once expired. For an unactivated rune (ExpireTime 0) it equals minus the
            // current time.
            return ExpireTime - CurrentRuneTimeStamp();
        }
    }

    public long RemainingSecondsInInventory
    {
        get
        {
            return _InventoryExpireTime - CurrentRuneTimeStamp();
        }
    }

    public string RemainingTime
    {
        get
        {
            long seconds = RemainingSeconds;
            // Example: 3725 seconds gives 01:02:05. Negative remaining seconds produce negative
            // parts.
            int secondsPart = (int)(seconds % 60);
            int minutesPart = (int)((seconds / 60) % 60);
            int hoursPart = (int)((seconds / 60 / 60) % 60);
            return string.Format("{0:00}:{1:00}:{2:00}", hoursPart, minutesPart, secondsPart);
        }
    }

    public bool IsExpired
    {
        get
        {
            // An unactivated rune is never reported as expired here; HasExpiredFromInventory
            // covers that case.
            return HasBeenActivated && ExpireTime < CurrentRuneTimeStamp();
        }
    }

    /// <summary>
    /// Whether an unactivated rune's time in inventory has run out.
    /// </summary>
    public bool HasExpiredFromInventory
    {
        get
        {
            return (ExpireTime == 0 && _InventoryExpireTime < CurrentRuneTimeStamp());
        }
    }

    public bool HasBeenActivated
    {
        get
        {
            // Activation is marked only by a positive ExpireTime, so 0 and negative values both
            // count as not activated.
            return ExpireTime > 0;
        }
    }

    public long InventoryExpireTime
    {
        get { return _InventoryExpireTime; }
        set
        {
            _InventoryExpireTime = value;
            Change();
        }
    }
}
