using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the tutorial. A tutorial script is the FtueScriptStep components under a script node of
/// the scene, taken in Step order; each step waits for its required screen signal or script event
/// and then hands over to the next. While a step waits and does not allow input, the screens leave
/// their input to the tutorial.
/// </summary>
public class FTUEManager : ILoggable
{
	/// <summary>
	/// The scene node holding the consume screen's tutorial steps.
	/// </summary>
	private const string CONSUME_SCRIPT_NODE = "ConsumeFtueScript";
	private const string TUTORIAL_MESSAGE_VIEWED_KEY = "TutorialMessageViewed_";

	private static FTUEManager _instance;

	[Inject]
	private Domain _domain;
	[Inject]
	private LocalPrefs _localPrefs;
	[Inject]
	private CoroutineCreator _coroutineCreator;
	[Inject]
	private LocalizationManager _localizationManager;

	private readonly List<FtueScriptStep> _steps = new List<FtueScriptStep>();
	private int _stepIndex;
	private Action _reactiveCallback;
	private bool _aboutTabOnScreen;
	private Action<FtueElements> _pveAboutContent;
	private Protos.UpdateFtueStateRequest _scriptCompleteRequest;

	/// <summary>
	/// True once the injector has made the manager.
	/// </summary>
	public static bool IsInitialized
	{
		get { return _instance != null; }
	}

	public static FTUEManager Instance
	{
		get { return _instance ?? Injector.Instance.Get<FTUEManager>(); }
	}

	/// <summary>
	/// The overlay is loaded when the manager is made, with its panels hidden, so the screens can
	/// read its elements before the first step shows.
	/// </summary>
	[PostConstruct]
	private void PostConstruct()
	{
		_instance = this;
		ShowView(HideAllScreens);
	}

	/// <summary>
	/// The player's tutorial mode as the server keeps it.
	/// </summary>
	public FTUEState FtueState
	{
		get { return (FTUEState)_domain.Player.FTUEState; }
	}

	/// <summary>
	/// While suspended the tutorial neither shows anything nor takes the screens' input.
	/// </summary>
	public bool Suspended { get; set; }

	public FtueScriptEvents LastEventReceived { get; private set; }

	/// <summary>
	/// The tutorial's overlay, once it has loaded.
	/// </summary>
	public FTUEView View { get; private set; }

	/// <summary>
	/// Whether the current step's overlay is shown; the console hides it to look behind.
	/// </summary>
	public bool FtueStepVisible { get; set; } = true;

	/// <summary>
	/// The console's automatic mode: once a second a step is passed on its own, up to the step
	/// numbered AutoFTUETargetStep (0: all), while the top view is not of the type named by
	/// PauseAutoFTUEOnViewType.
	/// </summary>
	public bool AutoFTUEModeEnabled { get; set; }
	public float AutoFTUETargetStep { get; set; }
	public string PauseAutoFTUEOnViewType { get; set; }
	private int _autoStepSchedule;

	public void SetNextAutoFTUEStepTime()
	{
		int schedule = ++_autoStepSchedule;
		_coroutineCreator.DelayAction(() =>
		{
			if (schedule == _autoStepSchedule && AutoFTUEModeEnabled)
			{
				AutoStep();
				SetNextAutoFTUEStepTime();
			}
		}, 1f);
	}

	public void ClearNextAutoFTUEStepTime()
	{
		_autoStepSchedule++;
	}

	private void AutoStep()
	{
		FtueScriptStep step = CurrentStep;
		IView topView = UIC.TopMostView();
		if (step == null || (AutoFTUETargetStep > 0f && step.Step > AutoFTUETargetStep)
			|| (topView != null && topView.GetType().Name == PauseAutoFTUEOnViewType))
		{
			return;
		}
		NextStep();
	}

	private FtueScriptStep CurrentStep
	{
		get { return _stepIndex < _steps.Count ? _steps[_stepIndex] : null; }
	}

	public bool IsFtueScriptInPlay()
	{
		return CurrentStep != null;
	}

	public bool IsFtueOverridingInput()
	{
		FtueScriptStep step = CurrentStep;
		return step != null && !Suspended && !step.AllowUserInputBeforeThisState;
	}

	/// <summary>
	/// True once a script has been played to its end.
	/// </summary>
	public bool IsLastFTUEStepFinished()
	{
		return _steps.Count > 0 && _stepIndex >= _steps.Count;
	}

	/// <summary>
	/// Plays the consume screen's tutorial script.
	/// </summary>
	public void StartConsumeFTUE()
	{
		GameObject scriptNode = GameObject.Find(CONSUME_SCRIPT_NODE);
		_steps.Clear();
		_stepIndex = 0;
		_scriptCompleteRequest = new Protos.UpdateFtueStateRequest { FtueCompleteConsume = true };
		if (scriptNode == null)
		{
			this.LogWarning("No tutorial script " + CONSUME_SCRIPT_NODE + " in the scene");
			return;
		}
		_steps.AddRange(scriptNode.GetComponentsInChildren<FtueScriptStep>());
		_steps.Sort((a, b) => a.Step.CompareTo(b.Step));
		ShowCurrentStep();
	}

	/// <summary>
	/// A screen or popup reached the state of the given name; the step waiting for it passes.
	/// </summary>
	public void OnFTUESignal(string signal)
	{
		FtueScriptStep step = CurrentStep;
		if (step != null && step.RequiredSignal != FtueSignals.None && step.RequiredSignal.ToString() == signal)
		{
			NextStep();
		}
	}

	/// <summary>
	/// Something happened on a screen; the step waiting for that event passes. The argument is
	/// shown in the step's text where it has a place for it.
	/// </summary>
	public void HandleStateEventForFtue(FtueScriptEvents scriptEvent, string argument = null)
	{
		LastEventReceived = scriptEvent;
		FtueScriptStep step = CurrentStep;
		if (step != null && step.ScriptStepEvent != FtueScriptEvents.None && step.ScriptStepEvent == scriptEvent)
		{
			NextStep();
		}
	}

	/// <summary>
	/// The home button is the tutorial's while it holds the input.
	/// </summary>
	public bool OnHomePressed()
	{
		return IsFtueOverridingInput();
	}

	public void OnResize()
	{
		ShowCurrentStep();
	}

	/// <summary>
	/// Hides the tutorial's overlay panels, the about tabs among them.
	/// </summary>
	public void HideAllScreens()
	{
		bool aboutTabWasOnScreen = _aboutTabOnScreen;
		_aboutTabOnScreen = false;
		if (View != null && View.Elements != null)
		{
			View.Elements.FTUE_MainContainer.setEnabled(false);
			View.Elements.AboutTabsContainer.setEnabled(false);
		}
		if (aboutTabWasOnScreen)
		{
			RunReactiveCallback();
		}
	}

	public bool IsAboutTabOnScreen()
	{
		return _aboutTabOnScreen;
	}

	/// <summary>
	/// Keeps the content of the PVE map's about screen for ShowPveAbout.
	/// </summary>
	public void SetPVEAboutContent(string header, string quote, string description, string callToAction, Texture quoteTexture, Texture thumbnailTexture, int gems, bool mapDefeated)
	{
		_pveAboutContent = elements =>
		{
			elements.ReactivePVELabel.label.text = header;
			elements.ReactivePVEQuoteLabel.label.text = quote;
			elements.ReactivePVEAboutLabel.label.text = description;
			elements.ReactivePVECTALabel.label.text = callToAction;
			elements.ReactivePVEStoryImage.image = quoteTexture;
			elements.ReactivePVEMapImage.image = thumbnailTexture;
			elements.BossGemRewardLabel.label.text = gems.ToString();
			elements.ReactivePVEGemsCollectedImage.setEnabled(mapDefeated);
		};
	}

	/// <summary>
	/// Shows the about tabs with the PVE map's content.
	/// </summary>
	public void ShowPveAbout()
	{
		ShowMostRecentAboutScreen();
	}

	/// <summary>
	/// Shows the about tabs again with the content they last had, until their close button hides them.
	/// </summary>
	public void ShowMostRecentAboutScreen()
	{
		if (Suspended || _pveAboutContent == null)
		{
			return;
		}
		ShowView(() =>
		{
			_aboutTabOnScreen = true;
			_pveAboutContent(View.Elements);
			View.Elements.ReactivePVE.setEnabled(true);
			View.Elements.AboutTabsContainer.setEnabled(true);
			View.Elements.AboutCloseButton.clickUpCallback = caller => HideAllScreens();
		});
	}

	/// <summary>
	/// The store shows no extra items of the tutorial's own outside a tutorial script.
	/// </summary>
	public void AddAdditionalStoreItems()
	{
	}

	/// <summary>
	/// A message that the game data does not hold counts as viewed, as there is nothing to show.
	/// </summary>
	public bool TutorialMessageHasBeenViewed(string tutorialMessageId)
	{
		return _domain.TutorialMessages.GetTutorialMessage(tutorialMessageId) == null
			|| _localPrefs.GetBool(TUTORIAL_MESSAGE_VIEWED_KEY + tutorialMessageId, false);
	}

	/// <summary>
	/// Runs once the reactive tutorial panel on screen is closed, or at once when none is.
	/// </summary>
	public void SetReactiveCallback(Action callback)
	{
		_reactiveCallback = callback;
		if (!_aboutTabOnScreen)
		{
			RunReactiveCallback();
		}
	}

	public void ClearReactiveCallback()
	{
		_reactiveCallback = null;
	}

	/// <summary>
	/// The tutorial's overlay is going away, and with it the panel the callback waited on.
	/// </summary>
	public void ClearOnReactiveTrainingCallback()
	{
		_reactiveCallback = null;
	}

	private void RunReactiveCallback()
	{
		Action callback = _reactiveCallback;
		_reactiveCallback = null;
		if (callback != null)
		{
			callback();
		}
	}

	private void NextStep()
	{
		_stepIndex++;
		ShowCurrentStep();
	}

	/// <summary>
	/// Shows the overlay with the current step, or hides it when no step is left.
	/// </summary>
	private void ShowCurrentStep()
	{
		FtueScriptStep step = CurrentStep;
		if (step == null)
		{
			HideAllScreens();
			// The server keeps that the script was played to its end.
			if (_scriptCompleteRequest != null && IsLastFTUEStepFinished())
			{
				Services.UpdatePlayerFtueState(new ServiceActions(), _scriptCompleteRequest);
				_scriptCompleteRequest = null;
			}
			return;
		}
		if (Suspended || !FtueStepVisible)
		{
			return;
		}
		ShowView(() => ShowStep(step));
	}

	/// <summary>
	/// The step's text in the guide's text bar at the step's place; a step that shows the continue
	/// button passes when the guide is tapped.
	/// </summary>
	private void ShowStep(FtueScriptStep step)
	{
		FtueElements elements = View.Elements;
		elements.FTUE_MainContainer.setEnabled(true);
		elements.GuideTextContainerTop.setEnabled(step.TextBarLocation == FtueTextBarLocation.Top);
		elements.GuideTextContainerBottom.setEnabled(step.TextBarLocation == FtueTextBarLocation.Bottom);
		elements.GuideTextContainerRight.setEnabled(step.TextBarLocation == FtueTextBarLocation.Right);
		elements.GuideTextContainerLeft.setEnabled(step.TextBarLocation == FtueTextBarLocation.Left);
		iGUI.iGUILabel label = step.TextBarLocation == FtueTextBarLocation.Top ? elements.GuideLabelTop
			: step.TextBarLocation == FtueTextBarLocation.Bottom ? elements.GuideLabelBottom
			: step.TextBarLocation == FtueTextBarLocation.Right ? elements.GuideLabelRight : elements.GuideLabelLeft;
		label.label.text = _localizationManager.Localize(step.LocalizedString);
		elements.GuideBackgroundButton.setEnabled(step.ShowContinueButton);
		elements.GuideBackgroundButton.clickUpCallback = caller => NextStep();
	}

	private void ShowView(Action onShown)
	{
		if (View != null)
		{
			onShown();
			return;
		}
		UIC.ShowView<FTUEView>(null, true, (view, result) =>
		{
			if (result)
			{
				View = (FTUEView)view;
				onShown();
			}
		});
	}
}
