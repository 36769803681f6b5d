using System;

/// <summary>
/// After the player levels up, tells them what the new level unlocks. The messages are the
/// LevelUpTutorialMessage components of the scene; the one of highest priority that can be shown
/// at the new level is offered, with a button to the screen it names and, unless it hides it, a
/// button to skip.
/// </summary>
public class LevelUpMessageManager
{
	private const string LEVEL_UP_TITLE_KEY = "LEVEL_UP_TITLE";
	private const string LEVEL_UP_SKIP_KEY = "LEVEL_UP_SKIP";

	[Inject]
	private Domain _domain;
	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LocalizationManager _localizationManager;
	[Inject]
	private StateController _stateController;

	/// <summary>
	/// True when the last battle raised the player's level and a message fits the new level.
	/// </summary>
	public bool ShouldWeShowLevelUpMessage()
	{
		return _domain.Leveling.PlayerLevelPre < _domain.Leveling.PlayerLevelPost && FindMessage() != null;
	}

	/// <summary>
	/// Shows the message. Skipping it, or having no message to show, calls onDone with false; going
	/// to the screen it names calls onDone with true, since the message then changes the scene.
	/// </summary>
	public void ShowLevelUpMessage(Action<bool> onDone)
	{
		LevelUpTutorialMessage message = FindMessage();
		if (message == null)
		{
			Done(onDone, false);
			return;
		}
		string title = _localizationManager.Localize(LEVEL_UP_TITLE_KEY);
		string text = _localizationManager.Localize(message.LocString);
		string goKey = string.IsNullOrEmpty(message.ButtonLocString) ? "CONFIRM_DIALOG_YES" : message.ButtonLocString;
		if (message.HideSkipButton)
		{
			_messageManager.ShowMessage(title, text, () => Go(message.GameStateToGoTo, onDone), goKey);
		}
		else
		{
			_messageManager.ShowConfirmMessage(title, text, () => Go(message.GameStateToGoTo, onDone), () => Done(onDone, false), goKey, LEVEL_UP_SKIP_KEY);
		}
	}

	private void Go(LevelUpTransitionScreen screen, Action<bool> onDone)
	{
		Done(onDone, true);
		GoTo(screen);
	}

	private static void Done(Action<bool> onDone, bool changingScene)
	{
		if (onDone != null)
		{
			onDone(changingScene);
		}
	}

	private LevelUpTutorialMessage FindMessage()
	{
		int level = _domain.Player.Level;
		LevelUpTutorialMessage best = null;
		foreach (LevelUpTutorialMessage message in UnityEngine.Object.FindObjectsOfType(typeof(LevelUpTutorialMessage)))
		{
			if (message.CanBeDisplayed(level) && (best == null || message.priority > best.priority))
			{
				best = message;
			}
		}
		return best;
	}

	private void GoTo(LevelUpTransitionScreen screen)
	{
		switch (screen)
		{
			case LevelUpTransitionScreen.LUTS_Store:
				UIC.ShowView<StoreTabsPopupView>();
				break;
			case LevelUpTransitionScreen.LUTS_PVE_LastCompletedNode:
			case LevelUpTransitionScreen.LUTS_PVE_LastUnlockedChallengeNode:
				_stateController.EnterState<BattleMapScreenState>();
				break;
			case LevelUpTransitionScreen.LUTS_Consume:
				_stateController.EnterState<ConsumeScreenState>();
				break;
			case LevelUpTransitionScreen.LUTS_PvP:
				UIC.ShowView<PVPHubPopupView>();
				break;
			case LevelUpTransitionScreen.LUTS_Squad:
				_stateController.EnterState<EditFormationScreenState>();
				break;
			case LevelUpTransitionScreen.LUTS_Runes:
				_stateController.EnterState<RunesScreenState>();
				break;
			case LevelUpTransitionScreen.LUTS_AllyScreen:
				UIC.ShowView<AllyPopupView>();
				break;
			case LevelUpTransitionScreen.LUTS_FortifyScreen:
				_stateController.EnterState<FortifyScreenState>();
				break;
			default:
				_stateController.EnterState<MainScreenState>();
				break;
		}
	}
}
