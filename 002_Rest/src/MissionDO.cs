/*
 * Stores one mission's definition and progress: its identifiers, ordering keys, progress and
 * completion quantities, claim, completion and seen flags, and its currency and unit rewards.
 * Values are set and read through plain properties with no checks between them.
 */
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class MissionDO : DomainObject {
	private string _id;
	private int _missionOrder;
	private int _order;
	private long _progressQuantity;
	private long _completionQuantity;
	private string _platformAchievementId;
	private bool _claimed;
	private bool _completed;
	private bool _seen;

	Dictionary<CurrencyEnum, int> _completionRewardsByCurrency = new Dictionary<CurrencyEnum, int>();
	List<int> _completionUnitRewards = new List<int>();

	/// <summary>
	/// Starts at -1 until a value is assigned.
	/// </summary>
	private long _lastProgressDelta = -1;

	public string Id {
		get { 
			return _id; 
		}
		set { 
			_id = value;
		}
	}

    #region currency rewards
    /// <summary>
    /// Keeps one amount per currency: any existing entry is removed before the new one is added, so
    /// setting the same currency to 100 and then to 50 leaves only 50.
    /// </summary>
    public void SetCurrencyReward(CurrencyEnum currency, int amount)
    {
        if (_completionRewardsByCurrency.ContainsKey(currency))
        {
            _completionRewardsByCurrency.Remove(currency);
        }

        _completionRewardsByCurrency.Add(currency, amount);
    }
    public void ClearCurrencyRewards()
    {
        _completionRewardsByCurrency.Clear();
    }
    
    /// <summary>
    /// Enumerates the live dictionary, so changing the rewards during enumeration makes the
    /// enumerator throw.
    /// </summary>
    public IEnumerator<KeyValuePair<CurrencyEnum, int>> GetCurrencyRewardsEnumerator() {
        return _completionRewardsByCurrency.GetEnumerator();
    }
    #endregion

    #region unit rewards
    /// <summary>
    /// Duplicates are kept, so a unit id added twice appears twice.
    /// </summary>
    public void AddUnitReward(int unitId)
    {
        _completionUnitRewards.Add(unitId);
    }
    #endregion

    /// <summary>
    /// Returns the stored list itself, so a caller that changes it changes this mission's rewards.
    /// </summary>
    public List<int> GetUnitRewards() { return _completionUnitRewards; }

	public int MissionOrder {
		get {
			return _missionOrder;
		}
		set {
			_missionOrder = value;
		}
	}

	public int Order {
		get {
			return _order;
		}
		set {
			_order = value;
		}
	}

	public long ProgressQuantity {
		get {
			return _progressQuantity;
		}
		set {
			_progressQuantity = value;
		}
	}

	public long LastProgressDelta {
		get {
			return _lastProgressDelta;
		}
		set {
			_lastProgressDelta = value;
		}
	}

	public long CompletionQuantity {
		get {
			return _completionQuantity;
		}
		set {
			_completionQuantity = value;
		}
	}

	public string PlatformAchievementId {
		get {
			return _platformAchievementId;
		}
		set {
			_platformAchievementId = value;
		}
	}

	public bool Claimed {
		get {
			return _claimed;
		}
		set {
			_claimed = value;
		}
	}

	public bool Completed {
		get {
			return _completed;
		}
		set {
			_completed = value;
		}
	}

	public bool Seen {
		get {
			return _seen;
		}
		set {
			_seen = value;
		}
	}
}
