using System;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// States entered through StateController show their views through UIC in the engine stand-in:
/// screens from their prefab resources with their Elements bound, popups over them with the scrim,
/// the back key and scrim clicks going to the top view.
/// </summary>
[Collection("Engine")]
public class ViewFrameworkTests : IDisposable
{
	private const float MAX_SECONDS = 10f;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "view-tests-" + Guid.NewGuid().ToString("N"));
	private readonly Injector _injector;

	public ViewFrameworkTests()
	{
		EngineHost.Reset();
		EngineHost.DataPath = _dataPath;
		_injector = new Injector(new BootModule());
		// As the initial load does; with no bundle the views show the keys.
		_injector.Get<LocalizationManager>().Initialize();
	}

	public void Dispose()
	{
		_injector.Get<LifecycleController>().BroadcastReset();
		EngineHost.Reset();
		if (Directory.Exists(_dataPath))
		{
			Directory.Delete(_dataPath, true);
		}
	}

	/// <summary>
	/// Enters the state and runs frames until its view shows.
	/// </summary>
	private static void Enter<TState, TView>() where TState : State, new() where TView : class, IView
	{
		StateController.Instance.EnterState<TState>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<TView>(), MAX_SECONDS));
	}

	/// <summary>
	/// The debug options screen with the options popup over it, shown as the top bar shows it.
	/// </summary>
	private static void EnterScreenAndPopup()
	{
		Enter<DebugOptionsScreenState, DebugOptionsScreenView>();
		UIC.ShowView<GameOptionsPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<GameOptionsPopupView>(), MAX_SECONDS));
	}

	private static IView Scrim()
	{
		return UIC.Views(ViewType.Global).SingleOrDefault(v => v.GetType().Name == "ScrimView");
	}

	/// <summary>
	/// The popup is gone and the screen shows again, without the scrim.
	/// </summary>
	private static void AssertPopupClosedOverTheScreen()
	{
		Assert.True(EngineHost.RunUntil(() => UIC.GetView<GameOptionsPopupView>() == null, MAX_SECONDS));
		Assert.True(UIC.IsVisible<DebugOptionsScreenView>());
		Assert.False(Scrim().Visible);
	}

	[Fact]
	public void EnteringAScreenStateShowsItsViewWithItsElementsBound()
	{
		Enter<DebugOptionsScreenState, DebugOptionsScreenView>();

		iGUIDropDownList languages = EngineHost.SceneObjects.Select(o => o.GetComponent<iGUIDropDownList>())
			.Single(e => e != null && e.variableName == "LanguageDropDownList");
		Assert.Equal(Enum.GetNames(typeof(LanguageType)).Length, languages.options.Count);
		Assert.Same(UIC.TopMostView(), UIC.GetView<DebugOptionsScreenView>());
	}

	[Fact]
	public void APopupGetsTheScrimBehindItAndAScrimClickReachesThePopup()
	{
		EnterScreenAndPopup();

		Assert.True(Scrim().Visible);
		Assert.Same(UIC.TopMostView(), UIC.GetView<GameOptionsPopupView>());
		EngineHost.Tap(Screen.width / 4f, Screen.height / 4f);

		AssertPopupClosedOverTheScreen();
	}

	[Fact]
	public void TheBackKeyGoesToTheTopView()
	{
		EnterScreenAndPopup();

		EngineHost.PressKey(KeyCode.Escape);

		AssertPopupClosedOverTheScreen();
	}

	[Fact]
	public void EnteringAnotherScreenStateReplacesTheFirst()
	{
		Enter<DebugOptionsScreenState, DebugOptionsScreenView>();

		Enter<LevelUpScreenState, LevelUpScreenView>();

		Assert.True(EngineHost.RunUntil(() => UIC.GetView<DebugOptionsScreenView>() == null, MAX_SECONDS));
		Assert.False(StateController.Instance.IsStateActive(typeof(DebugOptionsScreenState)));
		Assert.True(StateController.Instance.IsStateActive(typeof(LevelUpScreenState)));
	}
}
