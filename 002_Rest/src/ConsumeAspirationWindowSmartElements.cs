/*
 * Drives a window that lists a unit's consume unlocks, one pooled list element per level, and
 * scrolls it toward the next level the unit has not reached. The element pool loads asynchronously
 * in Start, and the unit and delegates arrive through the Configure methods. TryToPopulate runs
 * after each of these and builds the list only once the unit, pool and icon delegate are all
 * present. OnConsumeXPChanged lets a caller preview extra XP: it updates every element, the XP
 * label and the scroll target. Scrolling is either instant or driven by a coroutine, and it stops
 * once the player drags the list, until the window is shown again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;




public class ConsumeAspirationWindowSmartElements : Elements
{
	#region public interface

	/// <summary>
	/// Set from UpdateXPAmountLabel to the bonus XP last shown in the label; it is 0 when the label
	/// shows plain XP.
	/// </summary>
	public int AdditionalConsumeXPDisplayed { get; set; }

	/// <summary>
	/// Population depends on the icon delegate, so calling this after ConfigureWithUnit does not
	/// build the list until the next TryToPopulate.
	/// </summary>
	public void ConfigureWithDelegates( Action onWindowShown, Action onWindowHidden, GetUnlockIconAndTextDelegate getUnlockIconAndText )
	{
		_onWindowShown = onWindowShown;
		_onWindowHidden = onWindowHidden;
		_getUnlockIconAndText = getUnlockIconAndText;
	}

	public void ConfigureWithUnit( UnitDO myUnit )
	{
		_unit = myUnit;
		// Builds the list now if the pool has already loaded; otherwise the pool-ready callback
		// builds it later.
		TryToPopulate();
	}

	public bool IsVisible()
	{
		return AspirationWindow.enabled;
	}

	public void Show()
	{
		if ( AspirationWindow.enabled )
		{
			return;
		}

		AspirationWindow.enabled = true;

		if ( _onWindowShown != null )
		{
			_onWindowShown();
		}

		// Each opening re-enables auto scrolling that an earlier drag turned off, after the shown
		// callback has run.
		_disableAutoScrolling = false;
	}

	public void Hide()
	{
		if ( AspirationWindow.enabled == false )
		{
			return;
		}

		// Ends any running smooth scroll and unlocks the list box before the window disappears.
		StopWindowAutoScrolling();

		AspirationWindow.enabled = false;

		if ( _onWindowHidden != null )
		{
			_onWindowHidden();
		}
	}

	public void ScrollToCurrentLevel()
	{
		// Scrolls instantly to entry ConsumeLevel - 1; the call is skipped while the list is
		// already headed to that entry or auto scrolling is off.
		ScrollWindowToEntry( _unit.ConsumeLevel - 1, false );
	}

	#endregion

	#region event handlers

	private void OnCloseButtonClicked( iGUIElement caller = null )
	{
		Hide();
	}

	#endregion

	#region MonoBehaviours

	private void Start()
	{
		// TryToPopulate stays a no-op until ConfigureWithUnit supplies a unit after Start and the
		// pool callback has fired.
		_unit = null;

		_unlockSmartObjectPool = null;

		AspirationWindow.enabled = false;

		AspirationCloseButton.clickUpCallback = new iGUIEventCallback( OnCloseButtonClicked );

		AspirationConsumeXPLabel.label.text = LocalizationManager.Instance.Localize( CONSUME_PROGRESS_UI_TITLE_LOC_STRING );

		// start off the process of loading our smart object list.  When the list is ready, we'll ask store to update its contents
		SmartObjectPool.GetOrCreateSmartObjectPool( LIST_ELEMENT_SMART_OBJECT, delegate(SmartObjectPool pool) {
			_unlockSmartObjectPool = pool;
			SmartObjectPoolReady();
		});

		// Resets the previewed bonus XP to zero.
		AdditionalConsumeXPDisplayed = 0;

		// Any drag by the player turns off automatic scrolling for this opening of the window.
		AspirationUnlockContainer.OnDrag = OnListBoxDragged;
	}

	private void OnDestroy()
	{
		StopWindowAutoScrolling();
		Clear();
	}

	#endregion

	#region pool handling

	private void SmartObjectPoolReady()
	{
		TryToPopulate();
	}

	#endregion

	#region private data definitions

	/// <summary>
	/// Returns each list element to the pool and empties the list; with no pool loaded yet there is
	/// nothing to return, so it exits early.
	/// </summary>
	private void Clear()
	{
		if ( _unlockSmartObjectPool == null )
		{
			return;
		}

		foreach ( ConsumeAspirationUnlockSmartElements unlockListElement in _unlockListElements )
		{
			_unlockSmartObjectPool.CleanElement( unlockListElement.gameObject );
		}
		_unlockListElements.Clear();
	}

	#endregion

	private static readonly string LIST_ELEMENT_SMART_OBJECT = "ConsumeAspirationUnlockSmart";

	private const string CONSUME_PROGRESS_UI_TITLE_LOC_STRING = "CONSUME_PROGRESS_UI_TITLE";
	private const string CONSUME_PROGRESS_UI_XP_VALUE_LOC_STRING = "CONSUME_PROGRESS_UI_XP_VALUE";
	private const string CONSUME_PROGRESS_UI_XP_VALUE_NEW_LOC_STRING = "CONSUME_PROGRESS_UI_XP_VALUE_NEW";
	/// <summary>
	/// Speed of the smooth scroll coroutine in scroll-position units per second.
	/// </summary>
	private const float WINDOW_SCROLL_RATE = 300f;

	[HideInInspector]
	public iGUIContainer	AspirationWindow;
	[HideInInspector]
	public iGUIButton		AspirationCloseButton;
	[HideInInspector]
	public iGUILabel		AspirationConsumeXPLabel;
	[HideInInspector]
	public iGUILabel		AspirationXPAmountLabel;
	[HideInInspector]
	public iGUIListBoxExposedBeforeDraw	AspirationUnlockContainer;

	private SmartObjectPool	_unlockSmartObjectPool;
	private UnitDO			_unit;

	private Action			_onWindowShown;
	private Action			_onWindowHidden;
	private GetUnlockIconAndTextDelegate _getUnlockIconAndText;

	private List<ConsumeAspirationUnlockSmartElements> _unlockListElements = new List<ConsumeAspirationUnlockSmartElements>();

	/// <summary>
	/// Supplies the icon, localized name and unlock type shown for one consume level of a unit.
	/// </summary>
	public delegate void GetUnlockIconAndTextDelegate( UnitDO unit, int consumeLevel, out Texture unlockIcon, out string unlockLocalizedName,
		out ConsumeUnlockType unlockType );

	#region populate and dynamic listing

	/// <summary>
	/// Rebuilds the list from scratch, one element per level until the progression table reports
	/// NONE, so repeated calls do not duplicate entries.
	/// </summary>
	private void TryToPopulate()
	{
		if ( _unit == null || _unlockSmartObjectPool == null || _getUnlockIconAndText == null )
		{
			return;
		}

		Clear();

		ConsumeProgressionTableDO consumeProgressionTable = _unit.UnitDef.ConsumeProgressionTable;
		XpTableDO consumeLevelTable = _unit.UnitDef.ConsumeLevelTable;

		int nextLevel = 1;
		int entryToScrollTo = 0;

		ConsumeUnlockType unlockType = consumeProgressionTable.getNextUnlockType( nextLevel );
		while ( unlockType != ConsumeUnlockType.NONE )
		{
			GameObject unlockElementObject = _unlockSmartObjectPool.GetElement();
			// Takes an element from the pool and appends it to the list box; Clear later returns
			// it to the pool.
			ConsumeAspirationUnlockSmartElements unlockListElement = SmartObjectUtil.PushListItemWithAllocatedElement<ConsumeAspirationUnlockSmartElements>( AspirationUnlockContainer, unlockElementObject );
			_unlockListElements.Add( unlockListElement );

			// The threshold for level n is the XP needed for level n + 1.
			int unlockXP = consumeLevelTable.GetXpForLevel( nextLevel + 1 );

			ConsumeUnlockType unlockType2 = ConsumeUnlockType.NONE;
			Texture unlockIcon;
			string unlockLocalizedName;
			_getUnlockIconAndText( _unit, nextLevel, out unlockIcon, out unlockLocalizedName, out unlockType2 );
			unlockListElement.Configure( unlockIcon, unlockLocalizedName, unlockXP, _unit.ConsumeXP );

			// Keeps the first level whose threshold is above the unit's XP. Example: thresholds
			// 100, 250, 500 with 300 XP give entry 3. Zero marks "not found yet", which is safe
			// because levels start at 1.
			if ( entryToScrollTo == 0 && unlockXP > _unit.ConsumeXP )
			{
				entryToScrollTo = nextLevel;
			}

			++nextLevel;

			unlockType = consumeProgressionTable.getNextUnlockType( nextLevel );
		}

		// When the unit's XP already meets every threshold, the list scrolls to the table's
		// maximum level instead.
		if ( entryToScrollTo == 0 )
		{
			entryToScrollTo = consumeLevelTable.MaxLevel;
		}
		ScrollWindowToEntry( entryToScrollTo, false );

		AspirationWindow.refreshRect();

		UpdateXPAmountLabel( _unit.ConsumeXP );
	}

	private int DetermineNextLevelToUnlock()
	{
		return DetermineNextLevelToUnlockForXP( _unit.ConsumeXP );
	}

	/// <summary>
	/// Runs the same threshold search as TryToPopulate, without building elements, so
	/// OnConsumeXPChanged can find the scroll target for a previewed XP value.
	/// </summary>
	private int DetermineNextLevelToUnlockForXP( float xp )
	{
		ConsumeProgressionTableDO consumeProgressionTable = _unit.UnitDef.ConsumeProgressionTable;
		XpTableDO consumeLevelTable = _unit.UnitDef.ConsumeLevelTable;

		int nextLevel = 1;
		int nextLevelToUnlock = 0;

		ConsumeUnlockType unlockType = consumeProgressionTable.getNextUnlockType( nextLevel );
		while ( unlockType != ConsumeUnlockType.NONE )
		{
			int unlockXP = consumeLevelTable.GetXpForLevel( nextLevel + 1 );

			if ( nextLevelToUnlock == 0 && unlockXP > xp )
			{
				nextLevelToUnlock = nextLevel;
			}

			++nextLevel;

			unlockType = consumeProgressionTable.getNextUnlockType( nextLevel );
		}

		if ( nextLevelToUnlock == 0 )
		{
			nextLevelToUnlock = consumeLevelTable.MaxLevel;
		}

		return nextLevelToUnlock;
	}

	#endregion

	#region for simulating the update of unit's consume XP while the window is open

	/// <summary>
	/// Splits the two values into a base and a difference. Example: current 120 and real 100 give
	/// base 100, +20. Current 80 and real 100 give base 80, +20. The base and difference go to
	/// every element, the label and the scroll target.
	/// </summary>
	public void OnConsumeXPChanged( int currentConsumeXP, int unitsRealConsumeXP )
	{
		int additionalConsumeXP = 0;
		if ( currentConsumeXP > unitsRealConsumeXP )
		{
			additionalConsumeXP = currentConsumeXP - unitsRealConsumeXP;
		}
		else
		{
			additionalConsumeXP = unitsRealConsumeXP - currentConsumeXP;
			unitsRealConsumeXP = currentConsumeXP;
		}

		foreach ( ConsumeAspirationUnlockSmartElements unlock in _unlockListElements )
		{
			unlock.OnConsumeXPChanged( unitsRealConsumeXP, additionalConsumeXP );
		}

		UpdateXPAmountLabel( unitsRealConsumeXP, additionalConsumeXP );

		// Scrolls smoothly, which starts a coroutine unless the list is already headed to the same
		// entry.
		ScrollWindowToEntry( DetermineNextLevelToUnlockForXP( unitsRealConsumeXP ), true );
	}

	/// <summary>
	/// Zero extra XP selects the plain format; otherwise the second format gets the XP plus a
	/// "(+N)" suffix, for example "(+20)".
	/// </summary>
	private void UpdateXPAmountLabel( int unitsConsumeXP, int additionalConsumeXP = 0 )
	{
		if ( additionalConsumeXP == 0 )
		{
			AspirationXPAmountLabel.label.text = LocalizationManager.Instance.LocalizeAndFormat( CONSUME_PROGRESS_UI_XP_VALUE_LOC_STRING, unitsConsumeXP );
		}
		else
		{
			AspirationXPAmountLabel.label.text = LocalizationManager.Instance.LocalizeAndFormat( CONSUME_PROGRESS_UI_XP_VALUE_NEW_LOC_STRING, unitsConsumeXP, "(+" + additionalConsumeXP + ")" );
		}
		AdditionalConsumeXPDisplayed = additionalConsumeXP;
	}

	/// <summary>
	/// Maps an entry to a proportional offset centred in the view. Example: scroll height 1000,
	/// entry 5 of 20 gives 250; minus half of a 400-high container gives 50; the result is clamped
	/// to 0 to 1000.
	/// </summary>
	private void ScrollWindowToEntry( int entry, bool smoothlyScroll )
	{
		// Repeated requests for the entry already targeted are ignored. After an instant scroll
		// the target stays set until StopWindowAutoScrolling clears it.
		if ( _scrollingToEntry.HasValue && _scrollingToEntry.Value == entry )
		{
			return;
		}

		if ( _disableAutoScrolling )
		{
			return;
		}

		_scrollingToEntry = entry;

		// Refreshes the layout first so the scroll area height reflects the elements just added.
		AspirationUnlockContainer.refreshRect();

		Rect scrollArea = AspirationUnlockContainer.GetScrollArea();

		XpTableDO consumeLevelTable = _unit.UnitDef.ConsumeLevelTable;
		int maxConsumeLevel = consumeLevelTable.MaxLevel;

		// now scroll the list to the right entry
		float scrollPosition = scrollArea.height * (entry / (float)maxConsumeLevel);
		scrollPosition -= AspirationUnlockContainer.getAbsoluteRectNonScaled().height / 2;
		scrollPosition = Mathf.Clamp( scrollPosition, 0, scrollArea.height );

		if ( smoothlyScroll )
		{
			ScrollWindowToPosition( scrollPosition );
		}
		else
		{
			AspirationUnlockContainer.setVerticalScrollPosition( scrollPosition );
		}
	}

	private void ScrollWindowToPosition( float position )
	{
		StopWindowAutoScrolling();
		// Stops the previous coroutine first so that two scrolls do not pull the list in opposite
		// directions.
		StartCoroutine( ScrollWindowToPositionCoroutine( position ) );
	}

	private void StopWindowAutoScrolling()
	{
		// Stops every coroutine on this component, not only the scroll one.
		StopAllCoroutines();
		AspirationUnlockContainer.isLocked = false;
		_scrollingToEntry = null;
	}

	private IEnumerator ScrollWindowToPositionCoroutine( float position )
	{
		// Locks the list box while it moves and unlocks it when the target is reached or the
		// scroll is stopped.
		AspirationUnlockContainer.isLocked = true;

		// The loop ends only on exact equality, which the clamping below guarantees by snapping
		// onto the target instead of overshooting.
		while ( AspirationUnlockContainer.getVerticalScrollPosition() != position )
		{
			// At 60 frames per second, 300 units per second moves about 5 units per frame.
			float movementAmount = WINDOW_SCROLL_RATE * Time.deltaTime;
			float newScrollLocation = AspirationUnlockContainer.getVerticalScrollPosition();

			if ( newScrollLocation < position )
			{
				newScrollLocation += movementAmount;

				if ( newScrollLocation > position )
				{
					newScrollLocation = position;
				}
			}
			else
			{
				newScrollLocation -= movementAmount;

				if ( newScrollLocation < position )
				{
					newScrollLocation = position;
				}
			}

			Vector2 scrollLocation = new Vector2( 0, newScrollLocation );
			AspirationUnlockContainer.setScrollPosition( scrollLocation );

			yield return null;
		}

		AspirationUnlockContainer.isLocked = false;
		_scrollingToEntry = null;
	}

	private bool	_disableAutoScrolling;
	private int?	_scrollingToEntry;

	private void OnListBoxDragged()
	{
		_disableAutoScrolling = true;
	}

	#endregion
}
