/*
 * Shows the celebration popup after a fortify succeeds, reading the parent unit and its health and
 * power gains from the transition data that FortifyConfirmView passes. Clicking the background or
 * pressing back returns to the fortify screen with that unit's UUID selected. A scrim click only
 * destroys the view.
 */
using System.Collections;
using iGUI;

public class FortifyCelebrationView : ScreenView
{
	/// <summary>
	/// Transition-data keys. The two bonus entries must hold boxed ints, because they are read with
	/// an int cast that throws for any other type or for null.
	/// </summary>
	public const string FORTIFY_PARENT_UNIT = "FORTIFY_PARENT_UNIT";
	public const string FORTIFY_BONUS_HEALTH = "FORTIFY_BONUS_HEALTH";
	public const string FORTIFY_BONUS_POWER = "FORTIFY_BONUS_POWER";

	[Inject] private IInjector _injector = null;
	[Inject] private AudioPoolSystem _audioSystem = null;

	private UnitDO _parent = null;

	public FortifyCelebrationView()
	{
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("FortifyCelebrationPopupV");
		return base.UIC_Initialize(callback);
	}

	private FortifyCelebrationPopupElements Elements
	{
		get
		{
			return _elements as FortifyCelebrationPopupElements;
		}
	}

	public override bool GU_TopUIVisible()
	{
		return false;
	}

	public override bool UseScrim
	{
		get { return true; }
	}

	public override void UIC_OnScrimClicked()
	{
		Destroy();
	}

	private LocalizationManager LM
	{
		get { return _localizationManager; }
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		// Elements get their injections before SetSelectedUnit and the other element calls below
		// use them.
		_injector.Inject(Elements);

		Elements.FortifyCelebrationPopup_Background.clickCallback = OnBackgroundClick;

		Elements.FortifyCelebrationPopup_MaxStatsTitle.label.text = LM.Localize("FORTIFY_CELEBRATION_MAX_STATS");
		// In web player mode the instruction text uses a separate localization key instead of the
		// fortify-specific one.
		Elements.FortifyCelebrationPopup_Instructions.label.text = LM.Localize(WebPlayerSettings.IsWebPlayerMode ? "CLICK_ANYWHERE_BUTTON_1" : "FORTIFY_CELEBRATION_INSTRUCTIONS");

		// The parent is kept in a field so the background click can send its UUID to the fortify
		// screen.
		_parent = GetTransitionInfoItem(FORTIFY_PARENT_UNIT) as UnitDO;
		int healthBonus = (int)GetTransitionInfoItem(FORTIFY_BONUS_HEALTH);
		int powerBonus = (int)GetTransitionInfoItem(FORTIFY_BONUS_POWER);

		Elements.SetSelectedUnit(_parent, healthBonus, powerBonus);
		
		_audioSystem.PlayUILevelUp(1);
	}

	/// <summary>
	/// The fortify screen gets the parent's UUID under SELECTED_PARENT, so it can reopen with that
	/// unit selected.
	/// </summary>
	private void OnBackgroundClick(iGUIElement element = null)
	{
		StateController.Instance.EnterState<FortifyScreenState>(
			new Hashtable()
			{
				{ "SELECTED_PARENT", _parent.UUID }
			},
			BusyOverlay.BusyOverlayMode.disabled,
			0f,
			"CLICKCATCHER_WAIT"
		);
	}

	public override bool OnBackPressed()
	{
		OnBackgroundClick();
		return true;
	}
}
