/*
 * The view loads in three steps: UIC_Initialize picks the prefab and wires the nav bar,
 * UIC_LoadState holds its callback until the unit and slot smart pools exist, and
 * UIC_OnReadyToShow wires the buttons and filter and restores the chosen hero. The chosen hero
 * (_parent) and the slot collection (_slots) are the shared state; every change to them ends in
 * ShowParent, which redraws the labels, the path highlights and the roster so the portrait flags
 * match. Roster portraits and slot elements are handed out and taken back by the collections
 * through this view's context methods. Removing fortifications runs one service call after another
 * until the list of indices is used up.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// The fortify screen. The player taps the hero to fortify (its fortify slots appear), then taps
/// heroes to put them in its free slots, unconfirmed, or taps a filled slot to empty it again. The
/// fortify button goes on to the confirmation screen with the request and the slot pool; that
/// screen sends the request, or comes back here with it so the choices are kept. A tapped fortified
/// slot offers to remove its fortification, or all of the hero's, for their gems.
/// </summary>
public class FortifyScreenView : ScreenView, IDragUnitCollectionContext, IFortifySlotSmartElementCollectionContext
{
	private const string UNIT_SMART = "UnitSmart";
	private const string FORTIFY_SLOT_SMART = "FortifySlotSmart";
	/// <summary>
	/// Transition key read as a hero UUID when no fortify request comes back from the confirmation
	/// screen.
	/// </summary>
	private const string SELECTED_PARENT = "SELECTED_PARENT";
	/// <summary>
	/// Page size of the roster grid.
	/// </summary>
	private const int UNITS_PER_PAGE = 40;

	[Inject]
	private IGameContext _gameContext;
	[Inject]
	private RemoveFortifyService _removeFortifyService;

	private HeroesScreensNavSmartElements _navBar;
	private SmartObjectPool _unitSmartPool;
	private SmartObjectPool _slotPool;
	/// <summary>
	/// Finishes only after both pool callbacks have reported, in either order.
	/// </summary>
	private readonly Waiter _loadStateWaiter = new Waiter();
	private readonly DragUnitCollection _roster = new DragUnitCollection();
	private readonly FortifySlotSmartElementCollection _slots = new FortifySlotSmartElementCollection();
	/// <summary>
	/// Null while no hero is chosen. With no hero chosen, the slots are set from null and the
	/// parent panel is disabled.
	/// </summary>
	private UnitDO _parent;
	/// <summary>
	/// Set when a fortified slot is pressed and compared on release, so the removal offer needs a
	/// press and a release on the same slot.
	/// </summary>
	private FortifySlotSmartElements _pressedFortifiedSlot;
	/// <summary>
	/// Holds every thumbnail loaded for the roster and parent image until UIC_Destroy releases
	/// them.
	/// </summary>
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	private FortifyScreenElements Elements
	{
		get { return (FortifyScreenElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("FortifyScreenV");

		PrepareNavBar();

		return base.UIC_Initialize(callback);
	}

	private void PrepareNavBar()
	{
		_navBar = GlobalUi.Instance.Top.GetNavBar();
		_navBar.SetFortifyScreenActive();
		// Each nav button is wrapped so that input stays blocked while the next state loads.
		_navBar.ConsumeButtonClickedCallback = AsyncBlockAction(GotoState<ConsumeSelectState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.RunesButtonClickedCallback = AsyncBlockAction(GotoState<RunesScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.SquadButtonClickedCallback = AsyncBlockAction(GotoState<EditFormationScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.GalleryButtonClickedCallback = AsyncBlockAction(OnGallery, BusyOverlay.BusyOverlayMode.disabled);
		_navBar.InteractionEnabled = true;
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		// The waiter keeps the view's load callback, which runs only once both pools have been
		// handed back.
		_loadStateWaiter
			.Wait(UnitSmartPoolReady)
			.Wait(SlotPoolReady)
			.OnFinished(() => callback(this, true));

		SmartObjectPool.GetOrCreateSmartObjectPool(UNIT_SMART, pool =>
		{
			_unitSmartPool = pool;
			UnitSmartPoolReady();
		});
		SmartObjectPool.GetOrCreateSmartObjectPool(FORTIFY_SLOT_SMART, pool =>
		{
			_slotPool = pool;
			SlotPoolReady();
		});

		// Null is passed because the real callback is left to the waiter above.
		return base.UIC_LoadState(null);
	}

	private void UnitSmartPoolReady()
	{
		// The method passed here is the same one given to Wait, which is how the waiter matches
		// the two.
		_loadStateWaiter.Called(UnitSmartPoolReady);
	}

	private void SlotPoolReady()
	{
		_loadStateWaiter.Called(SlotPoolReady);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.FortifyScreen_TitleLabel.label.text = _localizationManager.Localize("FORTIFY_BUTTON_LABEL");
		Elements.FortifyScreen_FortifyButton.label.text = _localizationManager.Localize("FORTIFY_BUTTON_LABEL");
		Elements.FortifyScreen_CancelButton.label.text = _localizationManager.Localize("FORTIFY_CONFIRM_CANCEL_BUTTON");
		Elements.FortifyScreen_FortifyButton.clickUpCallback = AsyncBlockInput(OnFortify, BusyOverlay.BusyOverlayMode.disabled);
		Elements.FortifyScreen_CancelButton.clickUpCallback = BlockInput(OnCancel);

		_roster.SetContext(this);
		Elements.PaginatedGrid.SetCollection(_roster);
		_roster.SetNumberOfItemsPerPage(UNITS_PER_PAGE);
		// The filter opens on the category kept in the game context, and each change is stored
		// back there before the roster is redrawn.
		Elements.UnitCategoryFilter.SelectCategory(_gameContext.GetCurrentFortifyFilter(UnitCategories.FORTIFY));
		Elements.UnitCategoryFilter.FilterChanged = category =>
		{
			_gameContext.SetCurrentFortifyFilter(category);
			ShowRoster();
		};
		_slots.SetContext(this);

		// A request handed back by the confirmation screen restores the hero and refills each
		// listed slot by its index. ShowParent runs again afterward because SelectParent drew the
		// panel before the slots were refilled.
		Protos.FortifyUnitRequest request = GetTransitionInfoItem(FortifyConfirmView.FORTIFY_REQUEST) as Protos.FortifyUnitRequest;
		if (request != null)
		{
			SelectParent(_domain.Roster.GetUnitByUuid(request.ParentUnitId));
			foreach (Protos.FortifySlotInput slotInput in request.Slot)
			{
				_slots.FindSLotAtIndex(slotInput.Index).SetChildUnit(_domain.Roster.GetUnitByUuid(slotInput.UnitId));
			}
			ShowParent();
		}
		else
		{
			// A missing key gives null, which leaves the screen waiting for a hero to be chosen.
			string parentId = GetTransitionInfoItemString(SELECTED_PARENT);
			SelectParent(parentId != null ? _domain.Roster.GetUnitByUuid(parentId) : null);
		}
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		_navBar.ShowHeroScreenNavBar(true);
		return base.UIC_Show(callback);
	}

	public override void UIC_OnOccluded(IView occludedBy)
	{
		base.UIC_OnOccluded(occludedBy);
		_navBar.ShowHeroScreenNavBar(false);
	}

	public override void UIC_OnRevealed()
	{
		base.UIC_OnRevealed();
		_navBar.ShowHeroScreenNavBar(true);
	}

	/// <summary>
	/// The nav bar goes as the screen starts to hide, before the next hero screen shows it again.
	/// </summary>
	public override bool UIC_Hide(UIC_Callback callback)
	{
		_navBar.ShowHeroScreenNavBar(false);
		return base.UIC_Hide(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		_slots.Clear();
		_roster.Clear();
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		return base.UIC_Destroy(callback);
	}

	private void GotoState<TState>() where TState : State, new()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// The next state starts with empty transition info and keeps the busy overlay that is
		// already showing.
		_stateController.EnterState<TState>(new Hashtable(), BusyOverlay.BusyOverlayMode.existing);
	}

	private void OnGallery()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// Input blocked by the gallery button is freed when the popup closes.
		UIC.ShowView<GalleryPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	#region Roster

	private void ShowRoster()
	{
		// The page is read before the units are replaced, so a redraw stays on the same page.
		int page = _roster.CurrentPageIndex;
		_roster.SetUnits(_domain.Roster.FindUnitsForFilter(Elements.UnitCategoryFilter.SelectedCategory), false);
		Elements.PaginatedGrid.ShowPage(page, true);
	}

	public UnitSmartElements GetUnitPortraitFromPool()
	{
		UnitSmartElements portrait = SmartObjectUtil.PushListItemWithAllocatedElement<UnitSmartElements>(Elements.RosterScrollView, _unitSmartPool.GetElement());
		portrait.OnClickUp = OnUnitClicked;
		return portrait;
	}

	public void ReleasePortraitToPool(UnitSmartElements elements)
	{
		elements.OnClickUp = uuid => { };
		_unitSmartPool.CleanElement(elements.gameObject);
	}

	public void SetUnitPortraitData(UnitDragObject dragObject)
	{
		UnitSmartElements portrait = dragObject.Elements;
		UnitDO unit = dragObject.Domain;
		portrait.UnitId = unit.UUID;
		// InWorld marks the chosen hero, Selected marks heroes placed in a slot, and Fortified
		// marks heroes that already hold children in any slot.
		portrait.InWorld = _parent != null && _parent.UUID == unit.UUID;
		portrait.Selected = _slots.HasSlotForUnit(unit.UUID);
		portrait.Fortified = unit.FortifyTable.HasAnyFortifySlotsWithChildren;
		portrait.UnitLevelLabel.label.text = unit.Level.ToString();
		portrait.UseGrayProgressBar();
		portrait.SetProgressBarValue(unit.XpStart, unit.XpEnd, unit.Xp);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(unit.UnitDef.ThumbImage, portrait.UnitImage, _textureHandles);
	}

	/// <summary>
	/// The first hero tapped is the one to fortify; heroes tapped after it go into its first free
	/// unlocked slot, or out of the slot they are in. Heroes in a squad cannot be used.
	/// </summary>
	private void OnUnitClicked(string uuid)
	{
		UnitDO unit = _domain.Roster.GetUnitByUuid(uuid);
		if (_parent == null)
		{
			// A hero without fortify slots cannot be chosen and falls through to the fail sound.
			if (unit.FortifyTable.NumberOfSlots > 0)
			{
				AudioPoolSystem.Instance.PlayUnitPickup();
				SelectParent(unit);
				return;
			}
		}
		else if (_slots.HasSlotForUnit(uuid))
		{
			AudioPoolSystem.Instance.PlayUIButtonClick();
			_slots.FindSlotForUnit(uuid).SetChildUnit(null);
			ShowParent();
			return;
		}
		else if (uuid != _parent.UUID && !_domain.Squads.IsInAnySquad(unit))
		{
			// A hero in a squad, or the chosen hero itself, skips this branch and is refused.
			FortifySlotSmartElements freeSlot = FindFreeSlot();
			if (freeSlot != null)
			{
				AudioPoolSystem.Instance.PlayUnitPickup();
				freeSlot.SetChildUnit(unit);
				ShowParent();
				return;
			}
		}
		// Reached by every tap that changes nothing.
		AudioPoolSystem.Instance.PlayUnitPlaceFail();
	}

	private FortifySlotSmartElements FindFreeSlot()
	{
		for (int i = 0; i < _slots.Count; i++)
		{
			FortifySlotSmartElements slot = _slots.FindSLotAtIndex(i);
			// A slot that is already fortified but has no unconfirmed child counts as free. For
			// example, with slot 0 locked, slot 1 holding an unconfirmed hero and slot 2 open, the
			// method returns slot 2.
			if (!slot.HasUnconfirmedChanges && !_parent.FortifyTable.FindSlotAtIndex(i).Locked)
			{
				return slot;
			}
		}
		return null;
	}

	#endregion

	#region Parent and slots

	private void SelectParent(UnitDO parent)
	{
		_parent = parent;
		_slots.SetFortifySlots(parent != null ? parent.FortifyTable : null);
		ShowParent();
	}

	private void ShowParent()
	{
		bool hasParent = _parent != null;
		Elements.FortifyScreen_InstructionsLabel.label.text = _localizationManager.Localize(hasParent ? "FORTIFY_SELECT_CHILDREN" : "FORTIFY_SELECT_PARENT");
		Elements.FortifyScreen_ParentContainer.setEnabled(hasParent);
		Elements.FortifyScreen_CancelButton.setEnabled(hasParent);
		// The fortify button stays passive until at least one slot holds an unconfirmed hero.
		Elements.FortifyScreen_FortifyButton.passive = !_slots.HasChanged;
		// All path highlights are cleared, then each slot with an unconfirmed hero lights its own
		// path again.
		Elements.FortifyScreen_SlotPaths.HideAllHighlights();

		if (hasParent)
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage(_parent.UnitDef.ThumbImage, Elements.FortifyScreen_ParentImage, _textureHandles);
			Elements.FortifyScreen_ParentNameLabel.label.text = _localizationManager.Localize(_parent.UnitDef.DefaultName);
			// Shows the stat together with the sum of the unconfirmed bonus changes over all
			// slots.
			Elements.FortifyScreen_ParentHealthLabel.label.text = FormatStat(_parent.Health, _slots.TotalBonusHealthDelta());
			Elements.FortifyScreen_ParentPowerLabel.label.text = FormatStat(_parent.Power, _slots.TotalBonusPowerDelta());
			for (int i = 0; i < _slots.Count; i++)
			{
				Elements.FortifyScreen_SlotPaths.ToggleHighlight(i, _slots.FindSLotAtIndex(i).HasUnconfirmedChanges);
			}
			Elements.FortifyScreen_SlotGrid.UpdateLayout();
		}

		// Redrawing the roster updates the InWorld and Selected flags after each change.
		ShowRoster();
	}

	private static string FormatStat(int stat, int delta)
	{
		// For a stat of 120, a delta of 15 gives "120 (+15)", a delta of -5 gives "120 (-5)" and a
		// delta of 0 gives "120". The zero section of the format is never reached.
		return delta == 0 ? stat.ToString() : stat + " (" + delta.ToString("+#;-#;+0") + ")";
	}

	public FortifySlotSmartElements GetSmartElementFromPool()
	{
		FortifySlotSmartElements slot = SmartObjectUtil.PushListItemWithAllocatedElement<FortifySlotSmartElements>(Elements.FortifyScreen_SlotScrollView, _slotPool.GetElement());
		// Slots on this screen never light up, and their bonus change is shown above them.
		slot.AllowHighlight(false);
		slot.ToggleBonusDeltaMode(FortifySlotSmartElements.BonusDeltaMode.Top);
		slot.ClickedDown = OnSlotClickedDown;
		slot.Clicked = OnSlotClicked;
		return slot;
	}

	public void ReleaseSmartElementToPool(FortifySlotSmartElements elements)
	{
		// Callbacks are cleared so that a pooled slot reused elsewhere no longer calls into this
		// view.
		elements.ClickedDown = null;
		elements.Clicked = null;
		_slotPool.CleanElement(elements.gameObject);
	}

	/// <summary>
	/// A slot filled here empties again; with nothing chosen, a fortified slot pressed offers, once
	/// released, its removal or the removal of all the hero's fortifications, each for the gems its
	/// child's rarity costs.
	/// </summary>
	private void OnSlotClickedDown(FortifySlotSmartElements slot)
	{
		// Reset on every press, so that a slot from an earlier press cannot match a later release.
		_pressedFortifiedSlot = null;
		if (slot.HasUnconfirmedChanges)
		{
			AudioPoolSystem.Instance.PlayUIButtonClick();
			slot.SetChildUnit(null);
			ShowParent();
		}
		else if (slot.CurrentChildUnitDef != null && !_slots.HasChanged)
		{
			_pressedFortifiedSlot = slot;
		}
	}

	private void OnSlotClicked(FortifySlotSmartElements slot)
	{
		if (slot == _pressedFortifiedSlot)
		{
			AudioPoolSystem.Instance.PlayUIButtonClick();
			// Single-item list holding this slot's index, so one removal path serves both this
			// slot and all slots.
			List<int> index = new List<int> { _slots.FindIndexForSlot(slot) };
			// The cost table is indexed by rarity minus one, so a child of rarity 1 reads the
			// first entry.
			int cost = Config.Instance.GetRemoveFortifyGemCostByRarity()[slot.CurrentChildUnitDef.Rarity - 1];
			// Confirming removes this slot alone; the last callback opens the confirmation for
			// removing all slots.
			_messageManager.ShowUnfortifyMessage(slot.CurrentChildUnitDef, () => RemoveFortifications(index, cost), null, ConfirmRemoveAll);
		}
	}

	private void ConfirmRemoveAll()
	{
		List<int> fortified = new List<int>();
		for (int i = 0; i < _slots.Count; i++)
		{
			if (_slots.FindSLotAtIndex(i).CurrentChildUnitDef != null)
			{
				fortified.Add(i);
			}
		}
		// The cost comes from the collection, while the index list covers every slot whose current
		// child is not null.
		int cost = _slots.TotalUnfortificationCost();
		_messageManager.ShowUnfortifyAllMessage(cost.ToString(), () => RemoveFortifications(fortified, cost));
	}

	/// <summary>
	/// Refused as other purchases are, with the gems store, when the player's gems don't reach the
	/// cost; else the slots' fortifications go one after the other.
	/// </summary>
	private void RemoveFortifications(List<int> indices, int cost)
	{
		// The whole cost is checked once, before any call is made.
		if (_domain.Player.CurrencyOnHand((int)CurrencyEnum.Gems) < cost)
		{
			Hashtable transitionInfo = new Hashtable();
			transitionInfo.Add(StoreTabsPopupView.OPEN_TAB_KEY, StoreTabsPopupView.STORE_CATEGORY_GEMS);
			UIC.ShowView<StoreTabsPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
			return;
		}
		RemoveNextFortification(indices);
	}

	/// <summary>
	/// The roster comes back with each removal, so the hero is shown again from it once all went.
	/// </summary>
	private void RemoveNextFortification(List<int> indices)
	{
		if (indices.Count == 0)
		{
			SelectParent(_domain.Roster.GetUnitByUuid(_parent.UUID));
			return;
		}
		Protos.RemoveFortifyRequest request = new Protos.RemoveFortifyRequest();
		request.UnitId = _parent.UUID;
		// The first index is taken off the shared list, so each call consumes one entry.
		request.FortifyIndex = indices[0];
		indices.RemoveAt(0);
		bool removed = false;
		// Each call starts the next one only when it completes. A failure shows an error and
		// continues with an empty list, so the hero is still reloaded. For example, [0, 2] removes
		// slot 0, then slot 2, then reselects the hero.
		_removeFortifyService.Call(new ServiceActions(
			succeeded: () => removed = true,
			failed: error => _messageManager.ShowGeneralErrorMessage(),
			completed: () => RemoveNextFortification(removed ? indices : new List<int>())), request);
	}

	#endregion

	private void OnFortify(iGUIElement caller)
	{
		// Nothing to send, so the input blocked by the button is freed here.
		if (!_slots.HasChanged)
		{
			UnblockInput();
			return;
		}

		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		Protos.FortifyUnitRequest request = new Protos.FortifyUnitRequest();
		request.ParentUnitId = _parent.UUID;
		// Only slots holding unconfirmed heroes go into the request, each under its index.
		for (int i = 0; i < _slots.Count; i++)
		{
			FortifySlotSmartElements slot = _slots.FindSLotAtIndex(i);
			if (slot.HasUnconfirmedChanges)
			{
				Protos.FortifySlotInput slotInput = new Protos.FortifySlotInput();
				slotInput.Index = i;
				slotInput.UnitId = slot.CurrentChildUnitId;
				request.Slot.Add(slotInput);
			}
		}

		// The confirmation screen gets the request and this view's slot pool, and can hand the
		// request back under the same key that UIC_OnReadyToShow reads.
		_stateController.EnterState<FortifyConfirmState>(new Hashtable()
		{
			{ FortifyConfirmView.FORTIFY_REQUEST, request },
			{ FortifyConfirmView.FORTIFY_SLOT_SMART_OBJECT_POOL, _slotPool },
		}, BusyOverlay.BusyOverlayMode.disabled);
	}

	/// <summary>
	/// Cancel empties the unconfirmed slots, or, with none, lets the player choose another hero.
	/// </summary>
	private void OnCancel(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectParent(_slots.HasChanged ? _parent : null);
	}
}
