using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Guilds, allies and the developer console as a person uses them from the main screen, against
/// the stand-in server on a free local port: taps and typing on the game's own views.
/// </summary>
[Collection("Engine")]
public class SocialTests : IDisposable
{
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "social-tests-" + Guid.NewGuid().ToString("N"));
	private GameServer _server;

	public SocialTests()
	{
		_server = TestGame.StartServer(_dataPath);
		Assert.True(StartGame());
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	private static Domain Domain
	{
		get { return Injector.Instance.Get<Domain>(); }
	}

	/// <summary>
	/// The main screen's guild chat button works as soon as the player joins, and the chat's
	/// event log tells of the join.
	/// </summary>
	[Fact]
	public void AGuildIsFoundByNameJoinedChattedInAndLeft()
	{
		Domain.Player.Level = Domain.Player.GuildFeatureUnlockLevel;
		UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		EngineHost.RunFor(2f);
		TapAndType("GuildNameTextfield", "open");
		Tap("FindGuildButton");
		Assert.Equal(1, _server.Calls("GuildRpc/GetGuildByName"));
		Assert.Equal("Open Guild", Text("NameLabel"));

		Tap("SelectButton");
		Tap("JoinGuildButton");
		Assert.Equal("Open Guild", Domain.Player.Guild.Name);

		Tap("FanfareMessageButton");
		Tap("CloseButton");
		Tap("EnabledGuildChatButtonElement");
		Tap("EventModeButton");
		Assert.Equal("GUILD_CHAT_EVENT_MEMBER_JOINED_MESSAGE", Text("MessageLabel"));
		Tap("ChatModeButton");
		TapAndType("ChatTextfield", "Hello guild");
		Tap("SendButton");
		Assert.Equal("Hello guild", Texts("MessageLabel").Last());
		Assert.Matches(@"^\d+s ago$", Text("TimeLabel"));

		Tap("LeaveGuildButton");
		Tap("ConfirmButtonYes");
		Assert.Null(Domain.Player.Guild);
		Assert.True(UIC.IsVisible<GuildFindPopupView>());
	}

	/// <summary>
	/// An application to a guild that takes applications makes the player no member: the main
	/// screen's guild chat button stays off.
	/// </summary>
	[Fact]
	public void AGuildAppliedToLeavesTheGuildChatOff()
	{
		Domain.Player.Level = Domain.Player.GuildFeatureUnlockLevel;
		UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		EngineHost.RunFor(2f);
		TapAndType("GuildNameTextfield", "closed");
		Tap("FindGuildButton");
		Tap("SelectButton");
		Tap("JoinGuildButton");
		TapAndType("ApplicationTextfield", "Let me in");
		Tap("SubmitButton");
		Assert.Equal("Closed Guild", Domain.Player.Guild.Name);
		Assert.NotNull(Find("DisabledGuildChatButtonElement"));
		Assert.Null(Find("EnabledGuildChatButtonElement"));
	}

	[Fact]
	public void ACreatedGuildHasThePlayerAsLeaderForItsCostInGold()
	{
		int gold = Domain.Player.CurrencyOnHand((int)CurrencyEnum.Gold);
		UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		EngineHost.RunFor(2f);
		Tap("CreateGuildButton");
		Tap("RightArrow");
		TapAndType("GuildNameTextfield", "My Guild");
		Tap("CreateGuildButton");

		Assert.Equal("My Guild", Domain.Player.Guild.Name);
		Assert.Equal(1, Domain.Player.Guild.Icon);
		Assert.Equal(1, _server.Calls("GuildRpc/GetGuildInfo"));
		Assert.Equal(GuildRank.LEADER, Domain.Player.Guild.Members.Single().Rank);
		Assert.Equal(gold - 10000, Domain.Player.CurrencyOnHand((int)CurrencyEnum.Gold));
		Assert.True(UIC.IsVisible<GuildHomePopupView>());
	}

	/// <summary>
	/// A guild's abuse report with nothing chosen asks for a choice; with one chosen it goes to the
	/// server.
	/// </summary>
	[Fact]
	public void AGuildIsReportedForTheAbuseChosenAndNotWithNothingChosen()
	{
		UIC.ShowView<GuildFindPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
		EngineHost.RunFor(2f);
		Tap("CreateGuildButton");
		TapAndType("GuildNameTextfield", "My Guild");
		Tap("CreateGuildButton");
		Tap("ReportAbuseButton");

		Tap("SubmitButton");
		Assert.Equal(Injector.Instance.Get<LocalizationManager>().Localize("REPORT_ABUSE_ERROR_NOTHING_SELECTED_MESSAGE"), Text("MainMessageBody"));
		Tap("MainMessageButton");
		Tap("GuildAbuseSexualButton");
		Tap("SubmitButton");
		Assert.Equal(1, _server.Calls("PlayerRpc/SubmitHelpRequest"));
	}

	/// <summary>
	/// The ally code's hero opens without the gear of a gear pack bought before it.
	/// </summary>
	[Fact]
	public void TheAllyCodeIncentiveHeroOpensWithoutTheGearOfAnEarlierGearPack()
	{
		Tap("BuiStoreButtonElement");
		Tap("CategoryButton", 3);
		Tap("PackButton", 2);
		Tap("DismissGearDetailsButton");
		Tap("DoneNextButton");
		Tap("CloseButton");
		Tap("BuiAllyButtonElement");
		Tap("AllyPopup_AddAlliesButton");
		Tap("AllyPopup_AddAlliesMoreInviteOptionsButton");
		TapAndType("AllyPopup_EnterAllyCodeBox", "987654321");
		Tap("AllyPopup_RedeemAllyCodeButton");
		Tap("AddAllyIncentivePopup_OkButton");
		Tap("SkipButton");
		Assert.True(EngineHost.RunUntil(() => Find("nextButton") != null, 30f));
		EngineHost.RunFor(1);
		Assert.Null(Find("GearImage"));
	}

	/// <summary>
	/// The first ally code pays its award (a hero) through the incentive popup, whose claim shows
	/// it in the pack opening and comes back to the ally popup; the request shows the name of the
	/// code's player, the same code again is told as sent, and a code of nobody as not found.
	/// </summary>
	[Fact]
	public void TheAllyPopupListsAlliesRequestsOneByAllyCodeWithItsIncentiveAndRemovesOne()
	{
		Tap("BuiAllyButtonElement");
		Assert.Equal("Friend", Text("NameLabel"));

		Tap("AllyPopup_AddAlliesButton");
		Tap("AllyPopup_AddAlliesMoreInviteOptionsButton");
		TapAndType("AllyPopup_EnterAllyCodeBox", "987654321");
		Tap("AllyPopup_RedeemAllyCodeButton");
		Assert.Contains(Domain.AllyList.Allies, a => a.AllyId == "rival-1" && a.AllyStatus == AllyStatus.REQUEST_SENT);
		Assert.Equal("Rival", Text("NameLabel"));

		Tap("AddAllyIncentivePopup_OkButton");
		Assert.Equal(1, _server.Calls("AllyListRpc/ClaimAllyCodeIncentive"));
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PackOpeningScreenView>(), 30f));
		Assert.Equal(4, Domain.PackContents.Units.Single().UnitDefinitionId);
		Tap("SkipButton");
		Tap("nextButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<AllyPopupView>(), 30f));
		Tap("AllyPopup_AddAlliesMoreInviteOptionsButton");
		TapAndType("AllyPopup_EnterAllyCodeBox", "987654321");
		Tap("AllyPopup_RedeemAllyCodeButton");
		Assert.Equal("ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_TITLE", Text("MainMessageTitle"));
		Tap("MainMessageButton");
		TapAndType("AllyPopup_EnterAllyCodeBox", "123123123");
		Tap("AllyPopup_RedeemAllyCodeButton");
		Assert.True(EngineHost.RunUntil(() => Find("MainMessageTitle") != null, 30f));
		Assert.Equal("ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_TITLE", Text("MainMessageTitle"));
		Tap("MainMessageButton");
		Tap("AllyPopup_AllyListButton");
		Tap("RemoveButton");
		Tap("ConfirmButtonYes");
		Assert.DoesNotContain(Domain.AllyList.Allies, a => a.AllyId == "friend-1");
	}

	/// <summary>
	/// Two ally requests received, one approved and the other refused: the main screen under the
	/// ally popup has its ally badge off once the popup closes.
	/// </summary>
	[Fact]
	public void TheAllyBadgeIsOffOnceBothReceivedRequestsAreHandledAndTheAllyPopupClosed()
	{
		TestGame.Stop(_server, _dataPath);
		_server = TestGame.StartServer(_dataPath, data => data.Replace("\"Trophies\": 120 } ]",
			"\"Trophies\": 120 }, { \"Id\": \"fb-friend-2\", \"Name\": \"Second Friend\", \"Status\": \"REQUESTRECEIVED\" }, { \"Id\": \"fb-friend-3\", \"Name\": \"Third Friend\", \"Status\": \"REQUESTRECEIVED\" } ]"));
		Assert.True(StartGame());
		Assert.Equal("2", Text("AllyBadgeLabel"));

		Tap("BuiAllyButtonElement");
		Tap("AcceptButton");
		Tap("RemoveButton");
		Tap("ConfirmButtonYes");
		Tap("AllyPopup_CloseButton");
		Assert.Null(Find("AllyBadgeLabel"));
	}

	[Fact]
	public void TheInviteBannerShowsTheIncentiveAndOpensTheSocialIncentivePopup()
	{
		Tap("BuiAllyButtonElement");
		Assert.NotNull(((iGUIImage)Element("image1")).image);

		Tap("button1");
		Assert.True(UIC.IsVisible<SocialIncentivePopupView>());
		Assert.Equal("+5", Text("SocialIncentivePopup_IncentiveQuantityLabel"));
	}

	/// <summary>
	/// A tap on the ally popup's title stays with the popup; a tap beside its elements reaches the
	/// scrim behind it, which closes it.
	/// </summary>
	[Fact]
	public void ATapInsideAPopupLeavesItOpenAndATapOutsideClosesIt()
	{
		Tap("BuiAllyButtonElement");
		Tap("AllyPopup_TitleLabel");
		Assert.True(UIC.IsVisible<AllyPopupView>());

		Tap("BackgroundImage");
		Assert.False(UIC.IsVisible<AllyPopupView>());
	}

	/// <summary>
	/// The console opens from the debug options screen; each typed line runs, a later one too.
	/// </summary>
	[Fact]
	public void TheConsoleFromTheDebugOptionsRunsTypedLinesAndAnswersAnUnknownOneWithHelp()
	{
		Tap("DebugMenuButton");
		Assert.True(StateController.Instance.IsStateActive(typeof(DebugOptionsScreenState)));
		Tap("HistoryButton");
		Assert.True(UIC.IsVisible<ConsoleView>());

		TypeLine("playerlevel 5 false");
		TypeLine("nosuch");

		Assert.Equal(5, Domain.Player.Level);
		Assert.Equal(Domain.Player.LevelMinXp, Domain.Player.Xp);
		List<string> lines = Injector.Instance.Get<IConsole>().GetLogHistory().Select(e => e.message).ToList();
		int unknown = lines.IndexOf("Unknown command: nosuch");
		Assert.True(unknown >= 0);
		Assert.Contains(lines.Skip(unknown), line => line.StartsWith("help [command name (optional)] - Display help output"));
		Assert.Contains("playerlevel [level]", Text("ConsoleBox"));
	}

	/// <summary>
	/// A new player's consume tutorial, as the consume screen's state starts it: the script's
	/// steps one after the other as the guide is tapped, then the overlay goes and the server
	/// keeps that the tutorial is done.
	/// </summary>
	[Fact]
	public void ANewPlayerIsLedThroughTheConsumeTutorialStepByStep()
	{
		Assert.False(Domain.Player.FtueCompleteConsume);
		Tap("BuiHeroesButtonElement");
		Tap("ConsumeButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<FTUEView>(), 10f));

		Assert.Equal("FTUE_CONSUME_STEP_1", Text("GuideLabelBottom"));
		Tap("GuideBackgroundButton");
		Assert.Equal("FTUE_CONSUME_STEP_2", Text("GuideLabelTop"));
		Tap("GuideBackgroundButton");
		Assert.True(FTUEManager.Instance.IsLastFTUEStepFinished());
		Assert.False(FTUEManager.Instance.View.Elements.FTUE_MainContainer.enabled);
		Assert.True(EngineHost.RunUntil(() => Domain.Player.FtueCompleteConsume, 10f));
	}

	private static void TypeLine(string line)
	{
		TapAndType("InputBox", line);
		EngineHost.PressKey(KeyCode.Return);
		EngineHost.RunFor(2f);
	}

	/// <summary>
	/// The label texts of the enabled elements of that name, in their order.
	/// </summary>
	private static IEnumerable<string> Texts(string name)
	{
		return EngineHost.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<iGUIElement>())
			.Where(e => e.variableName == name && Enabled(e.transform)).Select(e => e.label.text);
	}
}
