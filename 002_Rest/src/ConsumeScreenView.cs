using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The consume (training) screen. The player first taps the hero to train, then taps the heroes to
/// consume into it (heroes in a squad cannot be consumed); the preview shows the consume XP they
/// would add, and the train button sends them to the server, which returns the trained hero. The
/// train several button consumes in one go the heroes of a kind the player picks. After training
/// the player can train again or go on to the squad, PVE or PVP. After the info button a tapped
/// hero's details open instead, where the hero can evolve.
/// </summary>
public class ConsumeScreenView : ScreenView, IDragUnitCollectionContext
{
	private const string UNIT_SMART = "UnitSmart";
	private const int UNITS_PER_PAGE = 40;

	private HeroesScreensNavSmartElements _navBar;
	private SmartObjectPool _unitSmartPool;
	private SmartObjectPool _unitDetailsPool;
	private UnitInfoMode _infoMode;
	private readonly DragUnitCollection _roster = new DragUnitCollection();
	private bool _reverseSort;

	private UnitDO _target;
	private readonly List<string> _seedIds = new List<string>();
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	private ConsumeScreenElements Elements
	{
		get { return (ConsumeScreenElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("ConsumeScreenV");

		PrepareNavBar();

		return base.UIC_Initialize(callback);
	}

	private void PrepareNavBar()
	{
		_navBar = GlobalUi.Instance.Top.GetNavBar();
		_navBar.SetConsumeScreenActive();
		_navBar.RunesButtonClickedCallback = AsyncBlockAction(GotoState<RunesScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.SquadButtonClickedCallback = AsyncBlockAction(GotoState<EditFormationScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.FortifyButtonClickedCallback = AsyncBlockAction(GotoState<FortifyScreenState>, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.GalleryButtonClickedCallback = AsyncBlockAction(OnGallery, BusyOverlay.BusyOverlayMode.disabled);
		_navBar.InteractionEnabled = true;
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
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

		Elements.ConsumeScreen_TitleLabel.label.text = _localizationManager.Localize("TRAIN_BUTTON_LABEL");
		Elements.ConsumeScreen_trainButton.label.text = _localizationManager.Localize("CONSUME_TRAIN_BUTTON");
		Elements.ConsumeScreen_CancelButton.label.text = _localizationManager.Localize("CONSUME_CANCEL_BUTTON");
		Elements.ConsumeScreen_trainButton.clickUpCallback = AsyncBlockInput(OnTrain, BusyOverlay.BusyOverlayMode.darkenedScreen);
		Elements.ConsumeScreen_CancelButton.clickUpCallback = BlockInput(OnCancel);
		Elements.ConsumeScreen_ReverseSortButton.clickUpCallback = OnReverseSort;
		Elements.ConsumeScreen_StoreButton.clickUpCallback = AsyncBlockInput(OnStore);
		Elements.ConsumeScreen_TrainingAgainButton.clickUpCallback = BlockInput(OnTrainAgain);
		Elements.ConsumeScreen_TrainingHeroesButton.clickUpCallback = AsyncBlockInput(caller => GotoState<EditFormationScreenState>(), BusyOverlay.BusyOverlayMode.rotatingTips);
		Elements.ConsumeScreen_TrainingPVEButton.clickUpCallback = AsyncBlockInput(caller => GotoState<BattleMapScreenState>(), BusyOverlay.BusyOverlayMode.rotatingTips);
		Elements.ConsumeScreen_TrainingPVPButton.clickUpCallback = AsyncBlockInput(OnPVP);
		Elements.ConsumeScreen_trainMultipleButton.clickUpCallback = BlockInput(OnTrainMultiple);
		_infoMode = new UnitInfoMode(Elements.ConsumeScreen_InfoButton, Elements.ConsumeScreen_UnitDetailsCloseButton, Elements.ConsumeScreen_TapForInfoLabel,
			Elements.ConsumeScreen_UnitDetailsContainer, _unitDetailsPool, ShowTarget);

		_roster.SetContext(this);
		Elements.PaginatedGrid.SetCollection(_roster);
		_roster.SetNumberOfItemsPerPage(UNITS_PER_PAGE);
		Elements.UnitCategoryFilter.SelectCategory(UnitCategories.ALL_HEROES);
		Elements.UnitCategoryFilter.FilterChanged = category => ShowRoster();

		SelectTarget(null);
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
		_roster.Clear();
		// A screen that never became ready has no info mode.
		if (_infoMode != null)
		{
			_infoMode.Release();
		}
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
		UIC.ShowView<GalleryPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnStore(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<StoreTabsPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	private void OnPVP(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<PVPHubPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	#region Roster

	private void ShowRoster()
	{
		int page = _roster.CurrentPageIndex;
		_roster.SetUnits(_domain.Roster.FindUnitsForFilter(Elements.UnitCategoryFilter.SelectedCategory, _reverseSort), false);
		Elements.PaginatedGrid.ShowPage(page, true);
	}

	private void OnReverseSort(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		_reverseSort = !_reverseSort;
		ShowRoster();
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
		portrait.InWorld = _target != null && _target.UUID == unit.UUID;
		portrait.Selected = _seedIds.Contains(unit.UUID);
		portrait.Fortified = unit.FortifyTable.HasAnyFortifySlotsWithChildren;
		portrait.UnitLevelLabel.label.text = unit.Level.ToString();
		portrait.UseBlueProgressBar();
		portrait.SetProgressBarValue(0, unit.UnitDef.ConsumeLevelTable.MaxLevel, unit.ConsumeLevel);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(unit.UnitDef.ThumbImage, portrait.UnitImage, _textureHandles);
	}

	/// <summary>
	/// The first hero tapped is the one to train; heroes tapped after it are added to or taken out
	/// of the heroes to consume.
	/// </summary>
	private void OnUnitClicked(string uuid)
	{
		UnitDO unit = _domain.Roster.GetUnitByUuid(uuid);
		if (_infoMode.On)
		{
			_infoMode.ShowUnitDetails(unit);
			return;
		}

		if (Elements.ConsumeScreen_TrainSuccessContainer.enabled)
		{
			return;
		}

		if (_target == null)
		{
			AudioPoolSystem.Instance.PlayUnitPickup();
			SelectTarget(unit);
		}
		else if (_seedIds.Remove(uuid))
		{
			AudioPoolSystem.Instance.PlayUIButtonClick();
			ShowTarget();
		}
		else if (uuid != _target.UUID && !_domain.Squads.IsInAnySquad(unit))
		{
			AudioPoolSystem.Instance.PlayUnitPickup();
			_seedIds.Add(uuid);
			ShowTarget();
		}
		else
		{
			AudioPoolSystem.Instance.PlayUnitPlaceFail();
		}
	}

	#endregion

	#region Target and preview

	private void SelectTarget(UnitDO target)
	{
		_target = target;
		_seedIds.Clear();
		Elements.ConsumeScreen_TrainSuccessContainer.setEnabled(false);
		ShowTarget();
	}

	private void ShowTarget()
	{
		bool hasTarget = _target != null;
		Elements.ConsumeScreen_callToActionText.label.text = _localizationManager.Localize(hasTarget ? "CONSUME_SELECT_SEEDS" : "CONSUME_SELECT_TARGET");
		Elements.ConsumeScreen_StatPreviewContainer.setEnabled(hasTarget);
		Elements.ActionButtons.Enabled = hasTarget;
		Elements.ConsumeScreen_trainButton.passive = _seedIds.Count == 0;

		if (hasTarget)
		{
			XpTableDO consumeLevels = _target.UnitDef.ConsumeLevelTable;
			int levelStart = consumeLevels.GetXpForLevel(_target.ConsumeLevel);
			int levelEnd = consumeLevels.GetXpForLevel(_target.ConsumeLevel + 1);
			int gain = PreviewConsumeXpGain();

			Elements.ConsumeScreen_UnitNameLabel.label.text = _localizationManager.Localize(_target.UnitDef.DefaultName);
			Elements.ConsumeScreen_LevelLabel.label.text = _target.Level.ToString();
			Elements.ConsumeScreen_consumeLevelLabel.label.text = _target.ConsumeLevel.ToString();
			Elements.ConsumeScreen_XPLabel.label.text = gain > 0 ? _target.ConsumeXP + " (+" + gain + ")" : _target.ConsumeXP.ToString();
			Elements.ConsumeScreen_previewOldConsumeXpBar.SetProgress(levelStart, levelEnd, _target.ConsumeXP);
			Elements.ConsumeScreen_previewNewConsumeXpBar.SetProgress(levelStart, levelEnd, Mathf.Min(_target.ConsumeXP + gain, levelEnd));
			Elements.ConsumeScreen_previewConsumeUnlockAmountLabel.label.text = consumeLevels.GetLevelForXp(_target.ConsumeXP + gain).ToString();
			bool maxed = _target.ConsumeLevel >= consumeLevels.MaxLevel;
			Elements.ConsumeScreen_MaxedLevel.setEnabled(maxed);
			Elements.ConsumeScreen_xpMaxedOutLabel.setEnabled(maxed);
		}

		ShowRoster();
	}

	/// <summary>
	/// The consume XP the chosen heroes would add: each is worth its rarity's base worth plus its
	/// level's bonus worth (giants have their own tables), times its worth multiplier, raised by the
	/// player's coefficients when it shares the target's promote group, faction or promote level.
	/// </summary>
	private int PreviewConsumeXpGain()
	{
		PlayerDO player = _domain.Player;
		bool tierBonus = false;
		bool factionBonus = false;
		bool combineBonus = false;
		float gain = 0f;

		foreach (string seedId in _seedIds)
		{
			UnitDO seed = _domain.Roster.GetUnitByUuid(seedId);
			UnitDefinitionDO seedDef = seed.UnitDef;
			float worth = ValueAt(seedDef.Giant ? player.ConsumeXpBaseWorthGiant : player.ConsumeXpBaseWorthStandard, seedDef.Rarity - 1)
				+ ValueAt(seedDef.Giant ? player.ConsumeLevelXpBonusWorthGiant : player.ConsumeLevelXpBonusWorthStandard, seed.Level - 1);
			if (seedDef.ConsumeXpWorthMultiplier > 0f)
			{
				worth *= seedDef.ConsumeXpWorthMultiplier;
			}

			float coefficient = 1f;
			if (seedDef.PromoteGroup == _target.UnitDef.PromoteGroup)
			{
				coefficient += player.ConsumeSamePromoteGroupBonusCoefficient;
				combineBonus = true;
			}
			if (seedDef.Faction.SharesAnyFactionWith(_target.UnitDef.Faction))
			{
				coefficient += player.ConsumeSameFactionBonusCoefficient;
				factionBonus = true;
			}
			if (seedDef.PromotionLevel == _target.UnitDef.PromotionLevel)
			{
				coefficient += player.ConsumeSamePromoteLevelBonusCoefficient;
				tierBonus = true;
			}
			gain += worth * coefficient;
		}

		Elements.ConsumeScreen_BonusContainer.setEnabled(tierBonus || factionBonus || combineBonus);
		Elements.ConsumeScreen_TierBonusContainer.setEnabled(tierBonus);
		Elements.ConsumeScreen_FactionBonusContainer.setEnabled(factionBonus);
		Elements.ConsumeScreen_CombineBonus_Container.setEnabled(combineBonus);
		return Mathf.RoundToInt(gain);
	}

	private static int ValueAt(List<int> values, int index)
	{
		return index >= 0 && index < values.Count ? values[index] : 0;
	}

	#endregion

	#region Training

	private void OnCancel(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectTarget(null);
	}

	private void OnTrain(iGUIElement caller)
	{
		if (_target == null || _seedIds.Count == 0)
		{
			UnblockInput();
			return;
		}

		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		ConsumeUnitsRequest request = new ConsumeUnitsRequest();
		request.TargetId = _target.UUID;
		request.SeedId.AddRange(_seedIds);
		Services.ConsumeUnits(new ServiceActions(
			succeeded: () => OnTrained(request.TargetId),
			failed: error => _messageManager.ShowGeneralErrorMessage(),
			completed: UnblockInput), request);
	}

	/// <summary>
	/// The service has put the trained hero, from the server's reply, in place of the old one.
	/// </summary>
	private void OnTrained(string targetId)
	{
		_target = _domain.Roster.GetUnitByUuid(targetId);
		_seedIds.Clear();
		ShowTarget();
		AudioPoolSystem.Instance.PlayUICombineSound();
		Elements.ConsumeScreen_levelXpIncreasedLabel.label.text = _localizationManager.LocalizeAndFormat("CONSUME_LEVEL_REACHED", _target.ConsumeLevel);
		Elements.ActionButtons.Enabled = false;
		Elements.ConsumeScreen_TrainSuccessContainer.setEnabled(true);
	}

	/// <summary>
	/// The kinds of heroes to consume in one go; each takes the heroes the target could consume
	/// (not in a squad) that are identical to it, of its rarity or of one of its factions.
	/// </summary>
	private void OnTrainMultiple(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		_messageManager.ShowConsumeMultipleTypeMessage(
			() => ConfirmTrainMultiple(MessageView.ConsumeMultipleType.Identical, seed => seed.UnitDefinitionId == _target.UnitDefinitionId),
			() => ConfirmTrainMultiple(MessageView.ConsumeMultipleType.Rarity, seed => seed.UnitDef.Rarity == _target.UnitDef.Rarity),
			() => ConfirmTrainMultiple(MessageView.ConsumeMultipleType.Faction, seed => seed.UnitDef.Faction.SharesAnyFactionWith(_target.UnitDef.Faction)));
	}

	/// <summary>
	/// The confirmation shows one of each kind of hero chosen, with how many of it; consume sends
	/// them all, view all shows them chosen on the screen with their preview.
	/// </summary>
	private void ConfirmTrainMultiple(MessageView.ConsumeMultipleType type, System.Predicate<UnitDO> ofKind)
	{
		List<UnitDO> seeds = new List<UnitDO>(_domain.Roster.Units).FindAll(seed => seed.UUID != _target.UUID && !_domain.Squads.IsInAnySquad(seed) && ofKind(seed));
		if (seeds.Count == 0)
		{
			AudioPoolSystem.Instance.PlayUnitPlaceFail();
			return;
		}
		List<UnitDO> shown = new List<UnitDO>();
		List<int> counts = new List<int>();
		foreach (UnitDO seed in seeds)
		{
			int index = shown.FindIndex(unit => unit.UnitDefinitionId == seed.UnitDefinitionId);
			if (index < 0)
			{
				shown.Add(seed);
				counts.Add(1);
			}
			else
			{
				counts[index]++;
			}
		}
		_messageManager.ShowConsumeMultipleConfirmMessage(type, shown.ToArray(), counts.ToArray(),
			() =>
			{
				ChooseSeeds(seeds);
				AsyncBlockInput(OnTrain, BusyOverlay.BusyOverlayMode.darkenedScreen)(null);
			},
			null,
			() => ChooseSeeds(seeds));
	}

	private void ChooseSeeds(List<UnitDO> seeds)
	{
		_seedIds.Clear();
		_seedIds.AddRange(seeds.ConvertAll(seed => seed.UUID));
		ShowTarget();
	}

	private void OnTrainAgain(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectTarget(_target);
	}

	#endregion
}
