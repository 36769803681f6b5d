using System.Collections;

/// <summary>
/// The runes hero screen. The runes themselves are listed, slotted, applied and crafted in the
/// ItemEquipPopupView, which this screen opens over itself as its parent controller; the screen
/// keeps the hero screens' nav bar in step with the popup and asks the popup to save unapplied
/// runes before it leaves for another screen.
/// </summary>
public class RunesScreenView : ScreenView, IItemEquipPopupParentController
{
	private HeroesScreensNavSmartElements _navBar;
	private ItemEquipPopupView _equipPopup;

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("RunesScreenV");

		PrepareNavBar();

		return base.UIC_Initialize(callback);
	}

	private void PrepareNavBar()
	{
		_navBar = GlobalUi.Instance.Top.GetNavBar();
		_navBar.SetRunesScreenActive();
		_navBar.ConsumeButtonClickedCallback = AsyncBlockAction(() => LeaveFor<ConsumeSelectState>(), BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.SquadButtonClickedCallback = AsyncBlockAction(() => LeaveFor<EditFormationScreenState>(), BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.FortifyButtonClickedCallback = AsyncBlockAction(() => LeaveFor<FortifyScreenState>(), BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.GalleryButtonClickedCallback = AsyncBlockAction(OnGallery, BusyOverlay.BusyOverlayMode.disabled);
		_navBar.InteractionEnabled = true;
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add(ItemEquipPopupView.POPUP_PARENT_CONTROLLER, this);
		_equipPopup = UIC.ShowView<ItemEquipPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.existing);

		return base.UIC_Show(callback);
	}

	/// <summary>
	/// The popup and the nav bar go as the screen starts to hide, before the next hero screen shows
	/// the nav bar again.
	/// </summary>
	public override bool UIC_Hide(UIC_Callback callback)
	{
		_equipPopup.Destroy();
		_navBar.ShowHeroScreenNavBar(false);
		return base.UIC_Hide(callback);
	}

	/// <summary>
	/// Leaving asks the popup first, so runes slotted and not yet applied are saved or dropped as the
	/// player chooses.
	/// </summary>
	private void LeaveFor<TState>() where TState : State, new()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		_equipPopup.Controller.CheckForUnappliedRuneChanges(true, isSaveOccurring =>
		{
			_stateController.EnterState<TState>(new Hashtable(), BusyOverlay.BusyOverlayMode.existing);
		});
	}

	private void OnGallery()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		UIC.ShowView<GalleryPopupView>(null, true, (view, result) => UnblockInput(), BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

	#region IItemEquipPopupParentController

	public void OnItemEquipPopupViewShown()
	{
		ShowNavBar();
	}

	public void OnItemEquipPopupViewHidden()
	{
		_navBar.ShowHeroScreenNavBar(false);
	}

	/// <summary>
	/// While runes wait to be applied the player stays on this screen until applying or cancelling.
	/// </summary>
	public void OnActivationButtonsShown(bool shown)
	{
		_navBar.InteractionEnabled = !shown;
	}

	public void OnActiveRunesChanged()
	{
		_navBar.ShowRuneBadge(_domain.Runes.GetNumberOfRunesToShowOnBadgeString());
	}

	public void OnStartedRuneDragging()
	{
	}

	public void OnRefreshedDragPanel()
	{
	}

	public void PlayRuneActivationFX()
	{
		AudioPoolSystem.Instance.PlayRuneBonusSound();
	}

	public void OnToggleLockUI(bool isLocked)
	{
		GlobalUi.Instance.Top.HomeButtonActive = !isLocked;
		_navBar.InteractionEnabled = !isLocked;
	}

	public void OnEquipPopupOccluded()
	{
		_navBar.ShowHeroScreenNavBar(false);
	}

	public void OnEquipPopupRevealed()
	{
		ShowNavBar();
	}

	public void OnSquadButtonLockedClicked()
	{
	}

	public void UpdateCurrentlyDisplayedSquad()
	{
	}

	#endregion

	private void ShowNavBar()
	{
		_navBar.ShowRuneBadge(_domain.Runes.GetNumberOfRunesToShowOnBadgeString());
		_navBar.ShowHeroScreenNavBar(true);
	}
}
