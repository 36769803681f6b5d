using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Fills a list box with one row per ally of the given statuses. Allies come first, ordered by
/// trophies from most to fewest; requests received come before sent ones, and expired ones last.
/// The row's buttons hand the row's ally (its id for the battle button) to the callbacks.
/// </summary>
public class AllyListController
{
	private SmartObjectPool _pool;
	private Domain _domain;
	private iGUIListBox _listBox;
	private iGUIEventCallback _onRemove;
	private iGUIEventCallback _onBattle;
	private iGUIEventCallback _onListFull;
	private iGUIEventCallback _onAccept;
	private iGUIEventCallback _onResend;
	private AllyStatus[] _statuses;
	private readonly List<AllyListSmartElements> _rows = new List<AllyListSmartElements>();
	private List<AllyDO> _allies = new List<AllyDO>();

	/// <summary>
	/// Makes, or finds, the pool of the row smart object, then calls back.
	/// </summary>
	public void LoadResource(string smartObjectType, System.Action onLoaded)
	{
		SmartObjectPool.GetOrCreateSmartObjectPool(smartObjectType, pool =>
		{
			_pool = pool;
			onLoaded();
		});
	}

	public void Initialize(Domain domain, LocalizationManager localizationManager, iGUIListBox listBox,
		iGUIEventCallback onRemove, iGUIEventCallback onBattle, iGUIEventCallback onListFull,
		iGUIEventCallback onAccept, iGUIEventCallback onResend, AllyStatus[] statuses)
	{
		_domain = domain;
		_listBox = listBox;
		_onRemove = onRemove;
		_onBattle = onBattle;
		_onListFull = onListFull;
		_onAccept = onAccept;
		_onResend = onResend;
		_statuses = statuses;
	}

	/// <summary>
	/// Rebuilds the rows from the domain's ally list.
	/// </summary>
	public void Populate()
	{
		Reset();
		_allies = _domain.AllyList.Allies.FindAll(ally => System.Array.IndexOf(_statuses, ally.AllyStatus) >= 0);
		_allies.Sort(CompareAllies);
		bool listFull = _domain.AllyList.NumberOfAllies >= _domain.AllyList.MaxSize;
		for (int i = 0; i < _allies.Count; i++)
		{
			AllyDO ally = _allies[i];
			AllyListSmartElements row = SmartObjectUtil.PushListItemWithAllocatedElement<AllyListSmartElements>(_listBox, _pool.GetElement());
			row.gameObject.SetActive(true);
			row.SetData(ally, i + 1,
				_onRemove, _onBattle, listFull && ally.AllyStatus == AllyStatus.REQUEST_RECEIVED ? _onListFull : _onAccept, _onResend);
			_rows.Add(row);
		}
		_listBox.refreshRect();
	}

	/// <summary>
	/// Where the player would stand among the allies by trophies, from 0 at the top; the player
	/// goes above allies with as many trophies.
	/// </summary>
	public int GetPlayerIndex()
	{
		int trophies = _domain.Player.Trophies;
		int index = 0;
		foreach (AllyDO ally in _allies)
		{
			if (ally.AllyStatus == AllyStatus.ALLIED && ally.TrophyCount > trophies)
			{
				index++;
			}
		}
		return index;
	}

	/// <summary>
	/// Gives the rows back to the pool.
	/// </summary>
	public void Reset()
	{
		foreach (AllyListSmartElements row in _rows)
		{
			if (row != null)
			{
				row.gameObject.transform.parent = null;
				row.Shutdown();
				_pool.CleanElement(row.gameObject, false);
			}
		}
		_rows.Clear();
		// The list lets go of the rows it held, which a later removeAll would destroy in the pool.
		if (_listBox != null)
		{
			_listBox.refreshRect();
		}
	}

	private static int CompareAllies(AllyDO a, AllyDO b)
	{
		int order = StatusOrder(a.AllyStatus).CompareTo(StatusOrder(b.AllyStatus));
		return order != 0 ? order : b.TrophyCount.CompareTo(a.TrophyCount);
	}

	private static int StatusOrder(AllyStatus status)
	{
		switch (status)
		{
			case AllyStatus.ALLIED: return 0;
			case AllyStatus.REQUEST_RECEIVED: return 1;
			case AllyStatus.REQUEST_SENT: return 2;
			default: return 3;
		}
	}
}
