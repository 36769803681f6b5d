using System;
using System.Collections.Generic;
using iGUI;

using UnityEngine;

// Summary of this class:
// This class handles all units in the Edit Formation Screen.
// This class has:
// 1) A class member of type List<> called _unitIds, it holds the list of the shown unit UUIDs.
//    (It is initialized in SetUnits and replaced in SetFilteredUnits)
// 2) A class member of type Dictionary<> called _uuidRosterLookup, it holds all the available units' UnitDragObject,
//    keyed by the unit UUIDs.
//    (It is initialized in SetUnits)
// 3) SetUnits creates a UnitDragObject for every unit (CreateUnitDragObject), adds it to _uuidRosterLookup
//    and adds its UUID to _unitIds.
// 4) ShowPage assigns pooled portraits to the units of the requested page and sets their data.
//    SetUnits and SetFilteredUnits call ShowPage(0, true) when forceShow is set.
// 5) SetFilteredUnits replaces _unitIds with the UUIDs of the given units, releases all portraits
//    and calls ShowPage(0, true) when forceShow is set.
public class DragUnitCollection : ILoggable, IPaginatedCollection
{
	private const string PORTRAIT_NAME_PATTERN = "{0}-ui.UnitSmart";

	private IDragUnitCollectionContext _context;

	private readonly Dictionary<string, UnitDragObject> _uuidRosterLookup = new Dictionary<string, UnitDragObject>();
	
	private List<string> _unitIds = new List<string>();
	
	private int _currentPageIndex = 0;
	
	private int _itemsPerPage = -1;
	
	private bool _isInitialized;
	
	private int _minPrevPageIndex = int.MaxValue;
	private int _maxNextPageIndex = int.MinValue;
	
	public UnitDragObject FindUnitDragObject (string uuid)
	{
		if (string.IsNullOrEmpty(uuid)) return null;
		
		UnitDragObject unitDragObject = null;
		_uuidRosterLookup .TryGetValue(uuid, out unitDragObject);
		
		return unitDragObject;
	}
	
	/// <summary>
	/// Returns the lowest and highest indices whose portrait is enabled, or -1 for each when there
	/// is none or before the first ShowPage.
	/// </summary>
	public void FindVisibleUnitIndexRange (out int min, out int max)
	{
		min = int.MaxValue;
		max = int.MinValue;
		
		if (_isInitialized) {
			UnitDragObject unit;
			for (int i = 0; i < NumberOfItems; ++i) {
				unit = GetUnitAtIndex (i);
				if (unit != null && unit .Elements != null && unit .Elements.UnitSmart .enabled) {
					if (i < min) {
						min = i;
					}
					if (i > max) {
						max = i;
					}
				}
			}
		}
		if (max == int.MinValue) {
			max = - 1;
		}
		if (min == int.MaxValue) {
			min = - 1;
		}
	}
	
	public void SetContext (IDragUnitCollectionContext context)
	{
		this._context = context;
	}

	private UnitDragObject CreateUnitDragObject (UnitDO unitDo)
	{
		UnitDragObject unitDragObject = new UnitDragObject ();
		unitDragObject.Domain = unitDo;

		UnitDefinitionDO unitDefinitionDO;
		Injector.Instance .Get <Domain>() .UnitDefinitions .UnitDefinitions .TryGetValue (unitDo.UnitDefinitionId, out unitDefinitionDO);
		unitDragObject.Definition = unitDefinitionDO;

		unitDragObject.squadCellDO = Injector.Instance .Get <Domain>() .Squads.CurrentSquad.GetSquadCellForUnitUuid (unitDragObject.Domain .UUID);
		
		// A unit is in use when it sits in a squad cell or is the squad's giant unit.
		unitDragObject.isInUse = unitDragObject.squadCellDO != null 
			|| Injector.Instance .Get <Domain>() .Squads.CurrentSquad.GiantUnitId == unitDragObject.Domain .UUID;
		
		if (unitDragObject .squadCellDO != null) {
			unitDragObject .position = SquadDO.ToPosition (unitDragObject .squadCellDO .x, unitDragObject .squadCellDO .y);
		}
		return unitDragObject;
	}

	public void Clear ()
	{
		_isInitialized = false;

		foreach (UnitDragObject unitDragObject in _uuidRosterLookup .Values) {
			if (unitDragObject .Elements == null) {
				continue;
			}
			this._context .ReleasePortraitToPool (unitDragObject .Elements);
		}

		
		_uuidRosterLookup .Clear ();
		_unitIds .Clear ();
	}

	public float DragUnitElementHeight {
		get {
			float? height = null;
			
			foreach (UnitDragObject unitDragObject in _uuidRosterLookup .Values) {
				if (unitDragObject.Elements == null) {
					continue;
				}
				if (height == null) {
					height = unitDragObject.Elements .UnitSmart .rect .height;
				}
				else {
					if (! Mathf.Approximately (height.Value, unitDragObject.Elements.UnitSmart.rect.height)) {
						Debug.LogError ("For some reason the height isn't equal " + height + " " + unitDragObject.Elements.UnitSmart.rect.height);
					}
				}
			}
			
			if (height == null) {
				Debug.Log ("Not able to determine the unit portrait height");
			}
			return height == null ? 0.0f : height.Value;
		}
	}
	
	public void SetUnits (IEnumerable<UnitDO> units, bool forceShow = true)
	{
		// Releases the current portraits first, so a repeated call does not leak pooled elements.
		// Duplicate UUIDs in units make Add throw.
		Clear();
		
		foreach (UnitDO unit in units) {
			UnitDragObject unitOb = CreateUnitDragObject (unit);
			_uuidRosterLookup .Add (unit .UUID, unitOb);
			_unitIds .Add (unit .UUID);
		}
		
		if (forceShow) {
			this.ShowPage (0, true);
		}
	}
	
	public void SetFilteredUnits (IEnumerable<UnitDO> units, bool forceShow = true)
	{
		// Only UUIDs already in the roster are accepted; the others are logged and skipped. Every
		// portrait is released because page indices shift.
		_unitIds .Clear();
		
		foreach (UnitDO unit in units) {
			if (! _uuidRosterLookup .ContainsKey (unit .UUID)) {
				this .LogError ("Attempting to set a filtered unit " + unit .UUID + " but it isn't included in the roster lookup table");
				continue;
			}
			_unitIds .Add (unit .UUID);
		}
		foreach (UnitDragObject unitOb in _uuidRosterLookup .Values) {
			if (unitOb .Elements != null) {
				this._context .ReleasePortraitToPool (unitOb .Elements);
				unitOb .Elements = null;
			}
		}
		
		if (forceShow) {
			this.ShowPage (0, true);
		}
	}

	/// <summary>
	/// Moves to a page, clamped to the valid range; returns false only when the page is unchanged
	/// and forceUpdate is false. With 10 items per page, page 2 covers indices 20 through 29.
	/// </summary>
	public bool ShowPage (int newCurrentPage, bool forceUpdate)
	{
		newCurrentPage = Mathf.Clamp (newCurrentPage, 0, NumberOfPages - 1);
		
		if (_currentPageIndex == newCurrentPage && ! forceUpdate) {
			//return if not to be forced to update and its the same page
			return false;
		}
		_currentPageIndex = newCurrentPage;

		// On the first show after Clear, the previous/next margin bounds are reset so that no
		// stale range from an earlier roster is used.
		if (!_isInitialized && _currentPageIndex == 0) {
			_minPrevPageIndex = int.MaxValue;
			_maxNextPageIndex = int.MinValue;
		}
		
		// When _itemsPerPage is 0 or less, paging is off and one page holds every shown unit.
		int startIndex = _itemsPerPage > 0 ? (_itemsPerPage * _currentPageIndex) : 0;
		int endIndex = _itemsPerPage > 0 ? (_itemsPerPage * (_currentPageIndex + 1)) : _unitIds .Count;

		int nextMinPrevPageIndex = int.MaxValue;
		int nextMaxNextPageIndex = int.MinValue;
		
		for (int i = 0; i < _unitIds .Count; ++i) {
			UnitDragObject unitObject = null;
			if (! _uuidRosterLookup .TryGetValue (_unitIds [i], out unitObject)) {
				this.LogError ("Not able to find UnitDragObject for " + _unitIds [i]);
				continue;
			}
			
			// Before the first show, units in the remembered margins around the page also get
			// portraits. After that, margin portraits are kept only while still enabled.
			bool isForPreviousView = i >= _minPrevPageIndex && i < startIndex;
			// The bound uses i > endIndex, so index endIndex itself is never part of the next
			// margin.
			bool isForNextView = i > endIndex && i <= _maxNextPageIndex;
			
			if ((i >= startIndex && i < endIndex) || ! _isInitialized && (isForPreviousView || isForNextView)) {
				//first check if this object needs a portrait
				if (unitObject .Elements == null) {
					unitObject .Elements = _context .GetUnitPortraitFromPool ();
				}
				unitObject.Elements.name = String.Format (PORTRAIT_NAME_PATTERN, i);
				this._context.SetUnitPortraitData (unitObject);
			}
			else if (unitObject .Elements != null) {
				// Portraits that are held but disabled go back to the pool. Enabled ones outside
				// the page are kept, and they widen the margin bounds for the next call.
				if (unitObject .Elements .UnitSmart .enabled == false) {
					this._context .ReleasePortraitToPool (unitObject .Elements);
					unitObject .Elements = null;
					continue;
				}
				if (_isInitialized == false) {
					continue;
				}
				if (i < startIndex && i < nextMinPrevPageIndex) {
					nextMinPrevPageIndex = i;
				}
				if (i > endIndex && i > nextMaxNextPageIndex) {
					nextMaxNextPageIndex = i;
				}
			}
		}
		
		if (! _isInitialized) {
			_isInitialized = true;
		}
		else {
			// When no enabled portraits remain outside the page, the margins shrink to the page
			// edges.
			_minPrevPageIndex = nextMinPrevPageIndex == int.MaxValue ? startIndex : nextMinPrevPageIndex;
			_maxNextPageIndex = nextMaxNextPageIndex == int.MinValue ? endIndex : nextMaxNextPageIndex;
		}
		
		
		return true;
	}
	
	public void SetNumberOfItemsPerPage (int itemsPerPage)
	{
		_itemsPerPage = itemsPerPage;
	}

	public int NumberOfItemsOnPage (int page)
	{
		if (page < 0 || page >= NumberOfPages) {
			return 0;
		}

		if (NumberOfPages == 1) {
			return _unitIds .Count;
		}

		if (page == 0 && this._isInitialized) {
			int min, max;
			this.FindVisibleUnitIndexRange (out min, out max);
			// Page 0 is not the last page here, so it holds a full page of items.
			return _itemsPerPage;
		}
		if (page < NumberOfPages - 1) {
			return _itemsPerPage;
		}
		// Last page remainder: 25 units at 10 per page gives 5, while 30 units gives a full 10.
		int last = _unitIds .Count % _itemsPerPage;
		return (last == 0 ? _itemsPerPage : last);
	}

	public int NumberOfPages {
		get {
			// Rounds up, so 25 units at 10 per page gives 3 pages. With no units this is 0, and
			// ShowPage then clamps to page 0.
			return _itemsPerPage <= 0 ? 1 : Mathf.CeilToInt (_unitIds .Count / (float) _itemsPerPage);
		}
	}
	
	public UnitDragObject GetUnitAtIndex (int i)
	{
		UnitDragObject unitOb = null;
		if (i >= 0 && i < _unitIds .Count) {
			string uuid = _unitIds [i];
			_uuidRosterLookup .TryGetValue (uuid, out unitOb);
		}
		return unitOb;
	}
	
	public int NumberOfItems {
		get {
			// Counts the whole roster, not the filtered _unitIds, so callers may get null from
			// GetUnitAtIndex past the filtered count.
			return _uuidRosterLookup .Count;
		}
	}

	public IEnumerable<UnitDragObject> DragObjects {
		get {
			return _uuidRosterLookup .Values;
		}
	}
	
	/// <summary>
	/// Returns the button of the first shown unit that passes the tutorial filters and is not in
	/// use, or null. A rarity of 0 matches any rarity. A unit off the current page has no portrait
	/// and is passed over.
	/// </summary>
	public iGUIElement GetUnitButtonForFtue (int rarity, int rarityChild, DragArrowStartItemTypes type, ConsumeUnitType consumeUnitType)
	{
		iGUIElement unit = null;
		
		for (int i = 0; i < _unitIds .Count; ++ i) {
			UnitDragObject ob = _uuidRosterLookup [_unitIds [i]];
			bool qualified = true;
			int filterRarity = rarity;
			
			if (consumeUnitType != ConsumeUnitType.None) {
				if (consumeUnitType == ConsumeUnitType.Child) {
					// For a non-matching child unit the rarity filter switches to rarityChild, but
					// the unit stays disqualified.
					if (ob.Definition.Id != Config.Instance.GetConsumeFtueChildUnitId()) {
						qualified = false;
						filterRarity = rarityChild;
					}
				}
				if (consumeUnitType == ConsumeUnitType.Parent) {
					if (ob.Definition.Id != Config.Instance.GetConsumeFtueParentUnitId()) {
						qualified = false;
					}
				}
			}
			
			if (ob.Definition.Rarity != filterRarity && filterRarity != 0) {
				qualified = false;
			}
			if (type == DragArrowStartItemTypes.GiantUnit && ob.Definition.Giant == false) {
				qualified = false;
			}
			if (ob.isInUse) {
				qualified = false;
			}
			if (qualified && ob.Elements != null) {
				if (!ob.Elements.InSquadImage.enabled || unit == null) {
					unit = ob.Elements.UnitButton;
					break;
				}
			}
		}
		return unit;
	}

	public int CurrentPageIndex {
		get {
			return _currentPageIndex;
		}
	}
	
	/// <summary>
	/// Returns 0 when the UUID is missing or not shown, or when paging is off.
	/// </summary>
	public int FindUnitPageIndex (string uuid)
	{
		int page = 0;
		if (!string.IsNullOrEmpty (uuid) && this._itemsPerPage > 0) {
			int index = _unitIds .FindIndex (id => id == uuid);
			if (index != -1) {
				page = index / this._itemsPerPage;
			}
		}
		return page;
	}
}

public class UnitDragObject
{
	public UnitSmartElements Elements;
	public UnitDO Domain;
	public UnitDefinitionDO Definition;
	public bool isInUse = false;
	public SquadCellDO squadCellDO = null;
	public int position = 0;

	public UnitDragObject ()
	{
	}
	
	/// <summary>
	/// Copies Domain and Definition, but shares Elements and squadCellDO with other.
	/// </summary>
	public UnitDragObject (UnitDragObject other)
	{
		Domain = new UnitDO (other.Domain);
		Elements = other.Elements;
		Definition = other.Definition.ShallowCopy ();
		isInUse = other.isInUse;
		squadCellDO = other.squadCellDO;
		position = other.position;
	}
}
