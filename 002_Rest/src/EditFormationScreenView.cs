/*
 * The screen builds its two portrait pools while loading, then wires the nav bar, filters, squad
 * buttons and gear panel when ready, and shows the roster through a DragUnitCollection. That
 * collection calls back into the IDragUnitCollectionContext members to take, fill and return
 * pooled portraits. Squad edits only set _squadsChanged, and SaveSquads sends them once when the
 * screen hides or is destroyed. While the view lives, the gear list's equip check is hooked to it,
 * and destroying the view unhooks it.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The squad screen: the player's roster, filtered by category and paged, beside the squad slot
/// buttons. Tapping a hero puts it in the first free cell of the selected squad (a giant in the
/// giant's place) or takes it out again; the changed squads are sent to the server as the screen
/// closes. With the gear panel open a tapped hero is the one gear is equipped on instead, and the
/// panel steps through the player's gear to equip or sell it. After the info button a tapped hero's
/// details open instead, where the hero can evolve.
/// </summary>
public class EditFormationScreenView : ScreenView, IDragUnitCollectionContext
{
	private const string UNIT_SMART = "UnitSmart";
	/// <summary>
	/// Roster page size given to the collection; with 95 units the grid would hold 40, 40 and 15.
	/// </summary>
	private const int UNITS_PER_PAGE = 40;

	[Inject]
	private AssignGearService _assignGearService;
	[Inject]
	private SellGearService _sellGearService;

	private HeroesScreensNavSmartElements _navBar;
	private SmartObjectPool _unitSmartPool;
	private SmartObjectPool _unitDetailsPool;
	private UnitInfoMode _infoMode;
	private readonly DragUnitCollection _roster = new DragUnitCollection();
	/// <summary>
	/// Set by any squad change made here and cleared when the squads are sent, so leaving without
	/// edits sends no request.
	/// </summary>
	private bool _squadsChanged;

	/// <summary>
	/// The hero that gear is equipped on while the gear panel is open; null when no hero is picked
	/// or the panel is closed.
	/// </summary>
	private UnitDO _gearHero;
	/// <summary>
	/// The filtered gear copied at the last ShowGearList; ShowGearAt keeps the index beside it
	/// within this list's bounds.
	/// </summary>
	private List<GearDO> _shownGear = new List<GearDO>();
	private int _shownGearIndex;
	/// <summary>
	/// Thumbnail textures loaded for portraits, all released on destroy.
	/// </summary>
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	private EditFormationScreenElements Elements
	{
		get { return (EditFormationScreenElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("EditFormationScreenV");

		PrepareNavBar();

		return base.UIC_Initialize(callback);
	}

	private void PrepareNavBar()
	{
		_navBar = GlobalUi.Instance.Top.GetNavBar();
		_navBar.SetSquadScreenActive();
		// Each hero-screen nav button blocks input behind rotating tips while its state is
		// entered.
		_navBar.ConsumeButtonClickedCallback = AsyncBlockAction(GotoState<ConsumeSelectState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.RunesButtonClickedCallback = AsyncBlockAction(GotoState<RunesScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.FortifyButtonClickedCallback = AsyncBlockAction(GotoState<FortifyScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.GalleryButtonClickedCallback = AsyncBlockAction(OnGallery, BusyOverlay.BusyOverlayMode.disabled);
		_navBar.InteractionEnabled = true;
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		// The pools are made one after the other, and only the inner completion reports the load,
		// so the screen counts as loaded after both fields are set; the base call gets no
		// callback.
		SmartObjectPool.GetOrCreateSmartObjectPool(UNIT_SMART, pool =>
		{
			_unitSmartPool = pool;
			SmartObjectPool.GetOrCreateSmartObjectPool(UnitInfoMode.UNIT_DETAILS_SMART, detailsPool =>
			{
				_unitDetailsPool = detailsPool;
				callback(this, true);
			});
		});

		return base.UIC_LoadState(null);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.TitleLabel.label.text = _localizationManager.Localize("SQUAD_BUTTON_LABEL");
		Elements.StoreButton.clickUpCallback = AsyncBlockInput(OnStore);
		Elements.EditFormationBattleButton.clickUpCallback = AsyncBlockInput(OnBattle, BusyOverlay.BusyOverlayMode.rotatingTips);
		_infoMode = new UnitInfoMode(Elements.InfoButton, Elements.EditFormation_UnitDetailsCloseButton, Elements.TapForInfoLabel,
			Elements.EditFormation_UnitDetailsContainer, _unitDetailsPool, ShowRoster);

		// The collection takes, fills and returns its portraits through this screen's context
		// methods.
		_roster.SetContext(this);
		Elements.PaginatedGrid.SetCollection(_roster);
		_roster.SetNumberOfItemsPerPage(UNITS_PER_PAGE);
		Elements.UnitCategoryFilter.SelectCategory(UnitCategories.ALL_HEROES);
		Elements.UnitCategoryFilter.FilterChanged = category => ShowRoster();

		Elements.SquadCollectionView.BindTo(_domain.Squads);
		Elements.SquadCollectionView.SquadButtonClicked += OnSquadButtonClicked;
		Elements.SquadCollectionView.SquadButtonLockedClicked += OnSquadButtonLockedClicked;

		Elements.EditFormation_GearInventoryButton.clickUpCallback = OnGearInventoryButton;
		Elements.EditFormation_GearDetailsClose.clickUpCallback = OnGearInventoryButton;
		Elements.EditFormation_GearPrevPageButton.clickUpCallback = caller => ShowGearAt(_shownGearIndex - 1);
		Elements.EditFormation_GearNextPageButton.clickUpCallback = caller => ShowGearAt(_shownGearIndex + 1);
		Elements.EditFormation_GearCategoryFilter.SelectCategory(GearCategories.ALL_GEAR);
		Elements.EditFormation_GearCategoryFilter.FilterChanged = category => ShowGearList();
		Elements.EditFormation_EquipButton.clickUpCallback = AsyncBlockInput(OnEquip, BusyOverlay.BusyOverlayMode.darkenedScreen);
		Elements.EditFormation_SellButton.clickUpCallback = AsyncBlockInput(OnSell, BusyOverlay.BusyOverlayMode.darkenedScreen);
		Elements.EditFormation_EquipButton.label.text = _localizationManager.Localize("GEAR_EQUIP_BUTTON");
		Elements.EditFormation_SellButton.label.text = _localizationManager.Localize("GEAR_SELL_BUTTON");
		Elements.EditFormation_NoGearText.label.text = _localizationManager.Localize("GEAR_NO_GEAR");
		Elements.EditFormation_NoHeroText.label.text = _localizationManager.Localize("GEAR_NO_HERO");
		// The gear filter asks this view whether each piece fits the gear hero. The hook belongs
		// to the domain's gear list rather than to this screen, so UIC_Destroy takes it off.
		_domain.GearList.FilterSorter.OnCheckCanEquip = CanEquipOnGearHero;
		// The gear panel starts closed, so roster taps edit the squad until it is opened.
		Elements.EditFormation_GearPanel.setEnabled(false);

		ShowRoster();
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
	/// However the screen is left, squads changed here are saved first. The nav bar goes as the
	/// screen starts to hide, before the next hero screen shows it again.
	/// </summary>
	public override bool UIC_Hide(UIC_Callback callback)
	{
		SaveSquads();
		_navBar.ShowHeroScreenNavBar(false);
		return base.UIC_Hide(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Saving again after a hide is harmless: the flag was cleared then, so only edits not yet
		// sent go out.
		SaveSquads();

		_domain.GearList.FilterSorter.OnCheckCanEquip = null;
		Elements.SquadCollectionView.SquadButtonClicked -= OnSquadButtonClicked;
		Elements.SquadCollectionView.SquadButtonLockedClicked -= OnSquadButtonLockedClicked;
		Elements.SquadCollectionView.ClearBoundItem();
		_roster.Clear();
		// A screen that never became ready has no info mode.
		if (_infoMode != null)
		{
			_infoMode.Release();
		}
		// Releases every thumbnail loaded by SetUnitPortraitData.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

		return base.UIC_Destroy(callback);
	}

	private void GotoState<TState>() where TState : State, new()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		_stateController.EnterState<TState>(new Hashtable(), BusyOverlay.BusyOverlayMode.existing);
	}

	private void OnGallery()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// Input stays blocked until the popup closes, when its result callback unblocks it.
		UIC.ShowView<GalleryPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnStore(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// As with the gallery, input stays blocked until the store popup closes.
		UIC.ShowView<StoreTabsPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnBattle(iGUIElement caller)
	{
		// No unblock here, since the screen is left for the battle map.
		GotoState<BattleMapScreenState>();
	}

	#region Roster

	/// <summary>
	/// Shows the roster's units of the filter's category, keeping the page the roster was on.
	/// </summary>
	private void ShowRoster()
	{
		// The page is read before the units are replaced and then shown again, so a refresh after
		// a squad tap on page 2 stays on page 2.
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
		// The tap handler becomes a no-op before the portrait goes back, so a pooled portrait
		// keeps no tie to this screen.
		elements.OnClickUp = uuid => { };
		_unitSmartPool.CleanElement(elements.gameObject);
	}

	public void SetUnitPortraitData(UnitDragObject dragObject)
	{
		UnitSmartElements portrait = dragObject.Elements;
		UnitDO unit = dragObject.Domain;
		portrait.UnitId = unit.UUID;
		portrait.InWorld = dragObject.isInUse;
		// Highlights the current gear hero's portrait, matched by UUID.
		portrait.Selected = _gearHero != null && _gearHero.UUID == unit.UUID;
		portrait.Fortified = unit.FortifyTable.HasAnyFortifySlotsWithChildren;
		portrait.UnitLevelLabel.label.text = unit.Level.ToString();
		portrait.UseGrayProgressBar();
		portrait.SetProgressBarValue(unit.XpStart, unit.XpEnd, unit.Xp);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(unit.UnitDef.ThumbImage, portrait.UnitImage, _textureHandles);
	}

	private void OnUnitClicked(string uuid)
	{
		if (_infoMode.On)
		{
			_infoMode.ShowUnitDetails(_domain.Roster.GetUnitByUuid(uuid));
			return;
		}

		if (Elements.EditFormation_GearPanel.enabled)
		{
			SelectGearHero(_domain.Roster.GetUnitByUuid(uuid));
			return;
		}

		// A change marks the squads for saving, plays the pickup sound and redraws the roster; a
		// full squad or a taken giant's place only plays the fail sound.
		if (ToggleUnitInSquad(_domain.Squads.CurrentSquad, _domain.Roster.GetUnitByUuid(uuid)))
		{
			_squadsChanged = true;
			AudioPoolSystem.Instance.PlayUnitPickup();
			ShowRoster();
		}
		else
		{
			AudioPoolSystem.Instance.PlayUnitPlaceFail();
		}
	}

	/// <summary>
	/// Takes the unit out of the squad, or puts it in the first free cell (a giant in the giant's
	/// place); false when there is no room for it.
	/// </summary>
	private bool ToggleUnitInSquad(SquadDO squad, UnitDO unit)
	{
		// A unit already in the squad is removed, and the result is what RemoveUnitFromSquad
		// reports.
		if (squad.IsUnitInSquad(unit))
		{
			return squad.RemoveUnitFromSquad(unit.UUID);
		}

		// A squad has one giant's place, so a giant is refused while GiantUnitId is set.
		if (unit.UnitDef.Giant)
		{
			if (!string.IsNullOrEmpty(squad.GiantUnitId))
			{
				return false;
			}
			squad.GiantUnitId = unit.UUID;
			return true;
		}

		// Each grid position is visited once and turned into x and y by ToX and ToY; the first
		// empty cell gets the unit, and the result is false when every cell is taken.
		for (int position = 0; position < SquadDO.UNITS_WIDTH * SquadDO.UNITS_HEIGHT; position++)
		{
			int x = SquadDO.ToX(position);
			int y = SquadDO.ToY(position);
			if (string.IsNullOrEmpty(squad.GetUnitAtLocation(x, y)))
			{
				SquadCellDO cell = new SquadCellDO();
				cell.UUID = unit.UUID;
				cell.x = x;
				cell.y = y;
				return squad.AddCell(cell);
			}
		}
		return false;
	}

	#endregion

	#region Squads

	private void OnSquadButtonClicked(int index)
	{
		// Switching squads redraws the roster against the newly selected squad.
		_domain.Squads.SetCurrentSelectedSquad(index);
		ShowRoster();
	}

	private void OnSquadButtonLockedClicked()
	{
		UIC.ShowView<BuySquadSlotPopupView>(null, true);
	}

	private void SaveSquads()
	{
		if (!_squadsChanged)
		{
			return;
		}
		// The flag is cleared before the request goes, so a second call (a hide, then a destroy)
		// sends nothing; a failed save is only logged and the flag stays cleared.
		_squadsChanged = false;

		UpdateSquadRequest request = new UpdateSquadRequest();
		request.Squad.AddRange(_domain.Squads.GetSquadProtos());
		Services.UpdateSquad(new ServiceActions(failed: error => this.LogError("Saving the squads failed: " + error)), request);
	}

	#endregion

	#region Gear

	private void OnGearInventoryButton(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// The button toggles the panel. Opening it starts with no hero picked; closing it clears
		// the hero and redraws the roster to drop the highlight.
		bool open = !Elements.EditFormation_GearPanel.enabled;
		Elements.EditFormation_GearPanel.setEnabled(open);
		if (open)
		{
			SelectGearHero(null);
		}
		else
		{
			_gearHero = null;
			ShowRoster();
		}
	}

	private void SelectGearHero(UnitDO hero)
	{
		_gearHero = hero;
		Elements.EditFormation_NoHeroText.setEnabled(hero == null);
		Elements.EditFormation_GearHeroButton.setEnabled(hero != null);
		if (hero != null)
		{
			Elements.EditFormation_GearHeroButton.label.text = _localizationManager.Localize(hero.UnitDef.DefaultName);
		}
		// The filter's equip check reads _gearHero, so the gear is refiltered after the hero
		// changes; the list and the roster highlight are then redrawn.
		_domain.GearList.FilterSorter.RebuildFilteredGear();
		ShowGearList();
		ShowRoster();
	}

	private bool CanEquipOnGearHero(GearDO gear)
	{
		// True only when a hero is picked, may wear gear, has a free slot, can wear this
		// definition and is not already wearing it.
		return _gearHero != null
			&& !_gearHero.UnitDef.NoGear
			&& FreeGearSlot(_gearHero) >= 0
			&& GearUtil.UnitCanWearGear(_gearHero.UnitDef, gear.GearDefintion)
			&& !GearUtil.UnitIsWearingGear(_gearHero, gear.GearDefintion);
	}

	private static int FreeGearSlot(UnitDO unit)
	{
		// Returns the first slot without gear, or -1 when every slot is full or the unit has none.
		for (int slot = 0; slot < unit.UnitDef.NumGearSlots; slot++)
		{
			if (!unit.HasGearInSlot(slot))
			{
				return slot;
			}
		}
		return -1;
	}

	private void ShowGearList()
	{
		// The filtered gear is copied into a new list and shown from its first piece.
		_shownGear = new List<GearDO>(_domain.GearList.FindGearForFilter(Elements.EditFormation_GearCategoryFilter.SelectedCategory));
		ShowGearAt(0);
	}

	/// <summary>
	/// Shows one piece of the listed gear in the details panel, stepping through the list with the
	/// previous and next buttons.
	/// </summary>
	private void ShowGearAt(int index)
	{
		// The index is kept in range: with 5 pieces, 6 becomes 4 and -1 becomes 0. With none,
		// Max(0, -1) gives 0 and only the no-gear text shows.
		_shownGearIndex = Mathf.Clamp(index, 0, Mathf.Max(0, _shownGear.Count - 1));
		bool hasGear = _shownGear.Count > 0;
		Elements.EditFormation_NoGearText.setEnabled(!hasGear);
		Elements.EditFormation_GearDetailsPanel.setEnabled(hasGear);
		// Previous is off on the first piece and next is off on the last; with an empty list both
		// are off.
		Elements.EditFormation_GearPrevPageButton.setEnabled(_shownGearIndex > 0);
		Elements.EditFormation_GearNextPageButton.setEnabled(_shownGearIndex < _shownGear.Count - 1);
		if (!hasGear)
		{
			return;
		}

		GearDO gear = _shownGear[_shownGearIndex];
		GearDefinitionDO definition = gear.GearDefintion;
		Elements.EditFormation_GearDetailTitle.label.text = _localizationManager.Localize(definition.Title);
		Elements.EditFormation_GearRarityText.label.text = GearUtil.BuildRarityString(definition, _localizationManager);
		Elements.EditFormation_GearGroupText.label.text = GearUtil.BuildGroupString(definition, _localizationManager);
		Elements.EditFormation_GearDetailText.label.text = GearUtil.BuildDescriptionString(definition, _localizationManager);
		Elements.EditFormation_GearInfoText.label.text = _localizationManager.LocalizeAndFormat("GEAR_SELL_VALUE", GearUtil.AppraiseGearValue(definition));
		// Equip is offered only for gear the picked hero can wear now.
		Elements.EditFormation_EquipButton.setEnabled(CanEquipOnGearHero(gear));
	}

	private void OnEquip(iGUIElement caller)
	{
		GearDO gear = _shownGear[_shownGearIndex];
		AssignGearRequest request = new AssignGearRequest();
		request.UnitId = _gearHero.UUID;
		request.GearId = gear.DefinitionId;
		// On success the hero is read back from the roster by id and picked again, which refilters
		// and redraws with its new gear. Input is unblocked whatever the outcome.
		_assignGearService.Call(new ServiceActions(
			succeeded: () => SelectGearHero(_domain.Roster.GetUnitByUuid(request.UnitId)),
			failed: error => _messageManager.ShowGeneralErrorMessage(),
			completed: UnblockInput), request);
	}

	private void OnSell(iGUIElement caller)
	{
		SellGearRequest request = new SellGearRequest();
		request.GearId = _shownGear[_shownGearIndex].DefinitionId;
		// After a sale the gear list is rebuilt and shown from its first piece.
		_sellGearService.Call(new ServiceActions(
			succeeded: ShowGearList,
			failed: error => _messageManager.ShowGeneralErrorMessage(),
			completed: UnblockInput), request);
	}

	#endregion
}
