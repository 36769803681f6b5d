/*
 * Holds the opposing player's profile for a match: id, name, avatar, XP, level, trophies gained
 * and lost, runes and guild info. Every setter stores the value and calls Change(). HasRune is the
 * only derived member.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpponentPlayer : DomainObject
{
    #region member variables

    private string _Id;
    private string _Name;
    private string _Avatar;
    private int _Xp;
    private int _Level;
    private int _TrophiesGain;
    private int _TrophiesLost;
    private ObservedGuildInfoDO _OtherPlayerGuildInfo;
    
    #endregion

    #region constructor

    public OpponentPlayer()
    {
    }

    #endregion

    #region properties

    public string Id
    {
        get { return _Id; }
        set
        {
            _Id = value;
            Change();
        }
    }

    public string Name
    {
        get { return _Name; }
        set
        {
            _Name = value;
            Change();
        }
    }

    public string Avatar
    {
        get { return _Avatar; }
        set
        {
            _Avatar = value;
            Change();
        }
    }

    public int Xp
    {
        get { return _Xp; }
        set
        {
            _Xp = value;
            Change();
        }
    }

    public int Level
    {
        get { return _Level; }
        set
        {
            _Level = value;
            Change();
        }
    }

    public int TrophiesGain
    {
        get { return _TrophiesGain; }
        set
        {
            _TrophiesGain = value;
            Change();
        }
    }

    public int TrophiesLost
    {
        get { return _TrophiesLost; }
        set
        {
            _TrophiesLost = value;
            Change();
        }
    }

    /// <summary>
    /// Starts empty, so HasRune is false until runes are assigned.
    /// </summary>
    List<RuneDO> _Runes = new List<RuneDO>();
    public bool HasRune
    {
        get { return _Runes.Count > 0; }
    }
    public List<RuneDO> Runes
    {
        get { return _Runes; }
        // The setter keeps the caller's list object itself, so later edits to that list show here
        // without any Change() call.
        set
        {
            _Runes = value;
            Change();
        }
    }

    /// <summary>
    /// Stays null until assigned; nothing in this class creates a default.
    /// </summary>
    public ObservedGuildInfoDO OtherPlayerGuildInfo
    {
        get { return _OtherPlayerGuildInfo; }
        set
        {
            _OtherPlayerGuildInfo = value;
            Change();
        }
    }

    #endregion
}
