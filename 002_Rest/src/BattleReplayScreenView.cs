/*
 * Builds a battle from the replay's data and loads its units onto the roster grid while the
 * victory and defeat effects load alongside; the screen reports itself loaded only once the waiter
 * has seen both finish. After fading in, it passes the battle, the effects, the replay's outcome
 * and the profile name to the battle screen state and then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Starts the replay the server sent (Domain.BattleReplay): it puts the replay's squads on the
/// battle grid, loads the victory and defeat effects and goes on to the battle screen, which plays
/// the replay and returns to the main screen.
/// </summary>
public class BattleReplayScreenView : ScreenView
{
	private const string BATTLE_PROFILE = "BattleReplayScreenView.Replay";

	private ResourceCollection _victoryDefeatResources;
	private BattleSystem _battle;
	private readonly Waiter _loadUIResourcesWaiter = new Waiter();

	public override bool GU_TopUIVisible()
	{
		return false;
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("BattleReplayScreenV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// The base gets no callback, so the caller is told only by the waiter below.
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		// Both waits are registered before either load starts, so a load that reports at once
		// still has its entry to mark off.
		_loadUIResourcesWaiter.Wait(VictoryDefeatLoaded).Wait(UnitsLoaded).OnFinished(() => callback(this, true));
		_resourceCache.GetResources(new List<string> { BattleScreenView.VICTORY_RESOURCE, BattleScreenView.DEFEAT_RESOURCE }, (resources, payload) =>
		{
			_victoryDefeatResources = resources;
			VictoryDefeatLoaded();
		}, null, (error, payload) => this.LogError("Could not load the victory and defeat effects: " + error));
		// The battle screen receives this profile's name under BATTLE_PROFILE_KEY.
		Profile.StartProfile(BATTLE_PROFILE);
		_battle = new BattleSystem(BattleSystem.CreateData(_domain.BattleReplay.Replay));
		WorldSceneSystem.Instance.SetWorldElementsActive(false);
		_battle.LoadUnits(WorldSceneSystem.Instance.RosterGrid, UnitsLoaded);
		return true;
	}

	private void VictoryDefeatLoaded()
	{
		_loadUIResourcesWaiter.Called(VictoryDefeatLoaded);
	}

	private void UnitsLoaded()
	{
		_loadUIResourcesWaiter.Called(UnitsLoaded);
	}

	public override void UIC_OnFadeInComplete()
	{
		base.UIC_OnFadeInComplete();
		// The battle screen reads these keys to play the prepared battle in replay mode.
		Hashtable transitionInfo = new Hashtable
		{
			{ BattleScreenView.BATTLE_TRANSITION_INFO, new BattleTransitionInfo { BattleMode = BattleMode.REPLAY, Outcome = _domain.BattleReplay.Result } },
			{ BattleScreenView.BATTLE_SYSTEM_KEY, _battle },
			{ BattleScreenView.BATTLE_VICTORYDEFEAT_KEY, _victoryDefeatResources },
			{ BattleScreenView.BATTLE_PROFILE_KEY, BATTLE_PROFILE },
		};
		_stateController.EnterState<BattleScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips);
		Destroy();
	}
}
