using System;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The hero screens (squads, consume, runes and gear, fortify) as a player uses them from the
/// main screen, against the stand-in server on a free local port.
/// </summary>
[Collection("Engine")]
public class RosterTests : IDisposable
{
	/// <summary>
	/// Used only for the wait after a reboot; the other waits use 10 or 30 seconds.
	/// </summary>
	private const float MAX_SECONDS = 120f;

	/// <summary>
	/// The "N" format gives 32 hex digits without dashes, so each instance has its own folder.
	/// xUnit builds one instance per test, so no test sees another's data.
	/// </summary>
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "roster-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Not readonly because one test stops this server and starts a new one on changed data.
	/// </summary>
	private GameServer _server;

	public RosterTests()
	{
		// The server must be up before StartGame, since the start signs in against it.
		_server = TestGame.StartServer(_dataPath);
		Assert.True(StartGame());
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	[Fact]
	public void AHeroTappedIntoTheSquadIsSavedOnLeavingAndComesBackAfterARestart()
	{
		// The injector from before the reboot is handed to MainScreenShownBy below, so that the
		// wait can tell the new start apart from the one already showing.
		Injector before = Injector.Instance;
		Open<EditFormationScreenView>("BuiHeroesButtonElement");

		TapUnit("unit-c");
		Tap("HomeButton");
		// The squad is sent only once the player leaves the screen, so the wait is on the
		// HomeButton's effect and not on the tap on unit-c.
		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/UpdateSquad") == 1, 10));
		Injector.Instance.Get<LifecycleController>().Reboot();

		Assert.True(EngineHost.RunUntil(() => MainScreenShownBy(before), MAX_SECONDS));
		// The ids are sorted first because Assert.Equal compares sequences in order.
		Assert.Equal(new[] { "unit-a", "unit-b", "unit-c" }, Injector.Instance.Get<Domain>().Squads.GetSquadAtIndex(0).UnitUUIDs.OrderBy(id => id));
	}

	[Fact]
	public void TrainingAHeroConsumesTheChosenHeroesForTheConsumeXpThePreviewShowed()
	{
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Open<ConsumeScreenView>("ConsumeButton");
		// A new player is first led through the consume tutorial.
		Tap("GuideBackgroundButton");
		Tap("GuideBackgroundButton");

		TapUnit("unit-a");
		TapUnit("unit-d");
		// The label is read before the tap, so it holds the preview as shown ahead of the request.
		string preview = Text("ConsumeScreen_XPLabel");
		Tap("ConsumeScreen_trainButton");

		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/ConsumeUnits") == 1 && Shown<iGUIElement>().Any(e => e.variableName == "ConsumeScreen_TrainSuccessContainer"), 10));
		RosterDO roster = Injector.Instance.Get<Domain>().Roster;
		// The preview has the form "0 (+N)". N must equal the ConsumeXP the unit has once training
		// is done.
		Assert.Equal("0 (+" + roster.GetUnitByUuid("unit-a").ConsumeXP + ")", preview);
		Assert.Equal(2, roster.GetUnitByUuid("unit-a").ConsumeLevel);
		Assert.Null(roster.GetUnitByUuid("unit-d"));
	}

	[Fact]
	public void ConsumeSeveralConsumesTheHeroesIdenticalToTheTrainedOneInOneGo()
	{
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		// Without this, unit-c stays in a squad and is not available to pick.
		FreeUnitC();
		Open<ConsumeScreenView>("ConsumeButton");
		Tap("GuideBackgroundButton");
		Tap("GuideBackgroundButton");

		TapUnit("unit-a");
		Tap("ConsumeScreen_trainMultipleButton");
		Tap("ConsumeMultipleType_IdenticalButton");
		// The confirm popup counts the identical heroes to be consumed.
		Assert.Equal("2", Text("ConsumeMultipleConfirm_UnitNumber_1"));
		Tap("ConsumeMultipleConfirm_ConsumeButton");

		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/ConsumeUnits") == 1, 10));
		// A further second of frames lets the client apply the reply before the roster is read.
		EngineHost.RunFor(1);
		Assert.Equal(new[] { "unit-a", "unit-b" }, Injector.Instance.Get<Domain>().Roster.Units.Select(u => u.UUID).OrderBy(id => id));
	}

	[Fact]
	public void AHeroEvolvesFromItsDetailsForItsTomeAndTheNextIsRefusedWithoutOne()
	{
		Domain domain = Injector.Instance.Get<Domain>();
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Tap("InfoButton");
		TapUnit("unit-a");
		Tap("UnitEvolveButton");
		// The player holds one tome, which the first evolve uses up.
		Assert.Equal("1", Text("AscendTomeCount"));
		Tap("AscendOkButton");
		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/EvoUpgradeUnit") == 1, 10));
		EngineHost.RunFor(1);

		TapUnit("unit-c");
		Tap("UnitEvolveButton");
		Tap("AscendOkButton");

		// The second evolve has no tome left, so the wait is for the error message; its title
		// shows the raw key.
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<MessageView>() && Text("MainMessageTitle") == "ERROR_GENERAL_TITLE", 30));
		Assert.Equal(2, domain.Roster.GetUnitByUuid("unit-a").UnitDefinitionId);
		Assert.Equal(150, domain.Roster.GetUnitByUuid("unit-a").Health);
		Assert.Equal(1, domain.Roster.GetUnitByUuid("unit-c").UnitDefinitionId);
		Assert.Equal(0, domain.Player.CurrencyOnHand((int)CurrencyEnum.Tome));
	}

	[Fact]
	public void TheGearPanelEquipsAPieceOnTheTappedHeroAndSellsAnother()
	{
		Domain domain = Injector.Instance.Get<Domain>();
		// Read before selling, so the +50 below is what the sale paid.
		int gold = domain.Player.CurrencyOnHand(CurrencyType.Gold);
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Tap("EditFormation_GearInventoryButton");
		TapUnit("unit-a");

		Tap("EditFormation_EquipButton");
		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/AssignGear") == 1, 10));
		EngineHost.RunFor(1);
		Tap("EditFormation_SellButton");
		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/SellGear") == 1, 10));
		EngineHost.RunFor(1);

		Assert.Equal("gear_shield", domain.Roster.GetUnitByUuid("unit-a").GearSlots.Single(g => g != null).DefinitionId);
		Assert.Empty(domain.GearList.FindGearForFilter(GearCategories.ALL_GEAR));
		Assert.Equal(gold + 50, domain.Player.CurrencyOnHand(CurrencyType.Gold));
	}

	[Fact]
	public void AFortifyWithTwoHeroesTakesBothAndTheServerGivesTheGainTheSlotsShowed()
	{
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		FreeUnitC();
		Open<FortifyScreenView>("FortifyButton");
		TapUnit("unit-a");
		TapUnit("unit-c");
		TapUnit("unit-d");
		// The labels read "current (+gain)": health 100 gains 10 and power 10 gains 1 from the two
		// heroes chosen.
		Assert.Equal("100 (+10)", Text("FortifyScreen_ParentHealthLabel"));
		Assert.Equal("10 (+1)", Text("FortifyScreen_ParentPowerLabel"));

		Open<FortifyConfirmView>("FortifyScreen_FortifyButton");
		Open<FortifyCelebrationView>("FortifyConfirmPopup_ConfirmButton");
		bool reloaded = false;
		// Reloads the whole player from the server, so the asserts check the server's figures and
		// not only the client's own bookkeeping.
		Services.GetPlayer(new ServiceActions(() => reloaded = true), new Protos.PlayerRequest { Combined = true });
		Assert.True(EngineHost.RunUntil(() => reloaded, 10));

		UnitDO parent = Injector.Instance.Get<Domain>().Roster.GetUnitByUuid("unit-a");
		// Both slots filled by the fortify hold child definition 1.
		Assert.Equal(new int?[] { 1, 1 }, new[] { parent.FortifyTable.FindSlotAtIndex(0).ChildUnitDefId, parent.FortifyTable.FindSlotAtIndex(1).ChildUnitDefId });
		Assert.Equal(new[] { 110, 11 }, new[] { parent.Health, parent.Power });
		Assert.Equal(new[] { "unit-a", "unit-b" }, Injector.Instance.Get<Domain>().Roster.Units.Select(u => u.UUID).OrderBy(id => id));
	}

	[Fact]
	public void ARemovedFortificationCostsItsGemsAndTakesItsBonusOffTheHero()
	{
		Domain domain = Injector.Instance.Get<Domain>();
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Open<FortifyScreenView>("FortifyButton");
		TapUnit("unit-a");
		TapUnit("unit-d");
		Open<FortifyConfirmView>("FortifyScreen_FortifyButton");
		Open<FortifyCelebrationView>("FortifyConfirmPopup_ConfirmButton");
		Open<FortifyScreenView>("FortifyCelebrationPopup_Background");

		// Taps the first slot that has a child, which is the one just fortified.
		Tap(Shown<FortifySlotSmartElements>().First(slot => slot.CurrentChildUnitDef != null).FortifySlotButton);
		Assert.Equal("20", Text("Unfortify_PurchaseCostLabel"));
		Tap("Unfortify_RemoveOkButton");

		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/RemoveFortify") == 1, 10));
		EngineHost.RunFor(1);
		UnitDO parent = domain.Roster.GetUnitByUuid("unit-a");
		Assert.False(parent.FortifyTable.HasAnyFortifySlotsWithChildren);
		Assert.Equal(100, parent.Health);
		// The gems left after paying the 20 the removal popup showed.
		Assert.Equal(80, domain.Player.CurrencyOnHand((int)CurrencyEnum.Gems));
	}

	[Fact]
	public void AHeroPutIntoASlotWhoseChildIsNotInTheDefinitionsShowsTheSlotsGain()
	{
		// Stops the constructor's server, because this test needs different starting data.
		TestGame.Stop(_server, _dataPath);
		// A plain text replace on the JSON gives unit-a a slot 0 with UnitDefId "999" from the
		// start. It depends on the exact spelling "\"Id\": \"unit-a\",".
		_server = TestGame.StartServer(_dataPath, data => data.Replace("\"Id\": \"unit-a\",", "\"Id\": \"unit-a\", \"FortifySlot\": [ { \"Index\": 0, \"UnitDefId\": \"999\" } ],"));
		Assert.True(StartGame());
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Open<FortifyScreenView>("FortifyButton");
		TapUnit("unit-a");
		TapUnit("unit-d");
		Assert.Equal("100 (+10)", Text("FortifyScreen_ParentHealthLabel"));
	}

	[Fact]
	public void ARuneDraggedIntoASlotAndAppliedIsActiveFromTheReply()
	{
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Open<ItemEquipPopupView>("RunesButton");

		// The rune button's userData holds the rune's UUID, which is how rune-a is picked out.
		Drag(Shown<RuneRosterSmartElements>().First(r => (string)r.RuneButton.userData == "rune-a").RuneButton, Shown<iGUIElement>().First(e => e.variableName == "RunesScreen_ActiveRuneDropLocation1"));
		Tap("RunesScreen_ApplyButton");

		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/ApplyRunes") == 1, 10));
		EngineHost.RunFor(1);
		Assert.Equal(new[] { "rune-a" }, Injector.Instance.Get<Domain>().Runes.GetActiveRunes().Select(r => r.UUID));
		// The definition's Duration is in minutes.
		Assert.InRange(Injector.Instance.Get<Domain>().Runes.GetActiveRunes().Single().RemainingSeconds, 3500, 3700);
	}

	[Fact]
	public void ARuneTappedInTheTrayShowsItsDurationAndTheDaysToItsExpiry()
	{
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Open<ItemEquipPopupView>("RunesButton");
		RuneRosterSmartElements rune = Shown<RuneRosterSmartElements>().First(r => (string)r.RuneButton.userData == "rune-a");
		Tap(rune.RuneButton);

		RuneDO runeDO = Injector.Instance.Get<Domain>().Runes.Runes.Find(r => r.UUID == "rune-a");
		// The rune's duration is shown as one hour.
		Assert.Equal("01:00:00", Shown<iGUILabel>().First(l => l.variableName == "DurationLabel").label.text);
		// Days are whole days by integer division. For example, 200000 seconds / 86400 = 2, giving
		// "2d ".
		Assert.StartsWith(runeDO.RemainingSecondsInInventory / 86400 + "d ", Shown<iGUILabel>().First(l => l.variableName == "ExpirationLabel").label.text);
	}

	[Fact]
	public void TwoLikeRunesCraftedInCraftModeBecomeTheRuneTheyCraftTo()
	{
		Open<EditFormationScreenView>("BuiHeroesButtonElement");
		Open<ItemEquipPopupView>("RunesButton");
		Tap("RunesScreen_InactiveCraftModeButton");

		Drag(Shown<RuneRosterSmartElements>().First(r => (string)r.RuneButton.userData == "rune-a").RuneButton, Shown<iGUIElement>().First(e => e.variableName == "RunesScreen_ActiveRuneDropLocation1"));
		Tap("RunesScreen_CraftButton");
		Tap("RunesScreen_ConfirmationCraftButton");

		Assert.True(EngineHost.RunUntil(() => _server.Calls("UnitRpc/CraftRunes") == 1, 10));
		EngineHost.RunFor(1);
		// After the craft the inventory holds only the crafted rune.
		Assert.Equal(new[] { "rune_power_2" }, Injector.Instance.Get<Domain>().Runes.Runes.Select(r => r.DefinitionId));
		Assert.Equal(1, Injector.Instance.Get<Domain>().Runes.GetAvailableRuneCount());
	}

	/// <summary>
	/// On the squad screen: unit-c leaves the second squad, free to be consumed or fortified.
	/// </summary>
	private static void FreeUnitC()
	{
		// Selects the second squad, so that the tap on unit-c takes it out of that squad.
		Tap("SquadSlotButton2");
		TapUnit("unit-c");
	}

	private static void Open<TView>(string button) where TView : class, IView
	{
		Tap(button);
		// Waits up to 10 seconds for the view, then a further second so its elements are laid out
		// before they are tapped.
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<TView>(), 10));
		EngineHost.RunFor(1);
	}

	private static void TapUnit(string unitId)
	{
		// First throws if no shown unit element has that id.
		Tap(Shown<UnitSmartElements>().First(u => u.UnitId == unitId).UnitButton);
	}

	/// <summary>
	/// Presses on one element, moves the mouse over to the other in steps and lets go there.
	/// </summary>
	private static void Drag(iGUIElement from, iGUIElement to)
	{
		Vector2 start = from.getAbsoluteRect().center;
		Vector2 end = to.getAbsoluteRect().center;
		// The press gets a frame of its own, so it is registered before the mouse moves.
		EngineHost.MouseDown(start.x, start.y);
		EngineHost.RunFrame();
		// Five moves of 20% each. From (0,0) to (100,50) the mouse passes (20,10), (40,20) and so
		// on, ending at (100,50). Each move is followed by a frame.
		for (int step = 1; step <= 5; step++)
		{
			Vector2 at = Vector2.Lerp(start, end, step / 5f);
			EngineHost.MoveMouse(at.x, at.y);
			EngineHost.RunFrame();
		}
		EngineHost.MouseUp(end.x, end.y);
		// A second after release lets the drop be handled.
		EngineHost.RunFor(1);
	}
}
