using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Facebook;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The player's accounts from the options popup (Facebook's connect and logout, the bind
/// challenge of an account bound to another player), and the web player's options and Facebook
/// invites, against the stand-in server on a free local port.
/// </summary>
[Collection("Engine")]
public class AccountTests : IDisposable
{
	private const float MAX_SECONDS = 120f;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "account-tests-" + Guid.NewGuid().ToString("N"));
	private readonly string _pageUrl = EngineHost.AbsoluteURL;
	private GameServer _server;

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
		EngineHost.IsWebPlayer = false;
		EngineHost.AbsoluteURL = _pageUrl;
		FB.Logout();
	}

	private static Domain Domain
	{
		get { return Injector.Instance.Get<Domain>(); }
	}

	[Fact]
	public void AGuestWhoConnectsFacebookIsLinkedAndPaidTheLinkRewardOnceAndLogoutSignsOut()
	{
		Start(TestGame.DATA_FILE);

		ConnectFacebook();
		Assert.False(Domain.Authentication.IsGuest);
		Assert.Equal(1, _server.Calls("AuthRpc/LinkFacebook"));
		Assert.Single(Domain.Roster.Units, unit => unit.UnitDefinitionId == 4);

		Tap("OptionsButton");
		Tap("FBLogoutButton");
		Assert.True(EngineHost.RunUntil(() => Domain.Authentication.IsGuest && UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
		Assert.False(FB.IsLoggedIn);

		ConnectFacebook();
		Assert.Equal(2, _server.Calls("AuthRpc/ClaimFacebookLinkIncentive"));
		Assert.Single(Domain.Roster.Units, unit => unit.UnitDefinitionId == 4);
	}

	/// <summary>
	/// The Facebook account is bound to another player: the connect tells of the conflict and
	/// restarts, and the sign-in's challenge lets the player keep this device's player (left) or
	/// take the account's (right).
	/// </summary>
	[Theory]
	[InlineData("ConflictResolve_LHSSquadSelectButton", "player-1")]
	[InlineData("ConflictResolve_RHSSquadSelectButton", "player-2")]
	public void TheBindChallengeOfAnAccountBoundToAnotherPlayerKeepsThePlayerChosen(string choice, string playerId)
	{
		Directory.CreateDirectory(_dataPath);
		JsonNode data = JsonNode.Parse(File.ReadAllText(TestGame.DATA_FILE), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
		JsonNode bound = data["Player"].DeepClone();
		bound["Id"] = "player-2";
		bound["Name"] = "Facebook Player";
		data["FacebookPlayer"] = bound;
		string dataFile = Path.Combine(_dataPath, "GameData.json");
		File.WriteAllText(dataFile, data.ToJsonString());
		Start(dataFile);

		Tap("OptionsButton");
		Tap("FBConnectButton");
		Assert.Equal("LOGIN_CONNECT_DETECTED_CONFLICT", Element("MainMessageBody").label.text);
		Injector before = Injector.Instance;
		Tap("MainMessageButton");
		Assert.True(EngineHost.RunUntil(() => Injector.Instance != before && UIC.IsVisible<LoginPopupView>(), MAX_SECONDS));
		Assert.Equal("Facebook Player", Element("ConflictResolve_RHSContainer").GetComponent<ConflictSmartElements>().PlayerNameLabel.label.text);

		Tap(choice);
		Tap("ConflictResolve_AcceptButton");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
		Assert.Equal(playerId, Domain.Player.Id);
	}

	[Fact]
	public void TheWebPlayersLocalNotificationsTurnOffAndOnAgain()
	{
		EngineHost.IsWebPlayer = true;
		Start(TestGame.DATA_FILE);
		LocalPrefs prefs = Injector.Instance.Get<LocalPrefs>();

		Tap("OptionsButton");
		Tap("AudioSettingsButton");
		Tap("LocalNotificationsToggleButton");
		Assert.False(prefs.GetSharedBool(NotificationManager.LOCAL_NOTIFICATIONS_KEY, true));
		Tap("LocalNotificationsToggleButton");
		Assert.True(prefs.GetSharedBool(NotificationManager.LOCAL_NOTIFICATIONS_KEY, false));
	}

	[Fact]
	public void AFacebookInviteMakesTheInvitedFriendsAllies()
	{
		EngineHost.IsWebPlayer = true;
		Start(TestGame.DATA_FILE);

		Tap("BuiAllyButtonElement");
		Tap("AllyPopup_AddAlliesButton");
		Tap("AllyPopup_InviteFBFriendsButton");

		Assert.Equal(new[] { "Second Friend", "Third Friend" }, Domain.AllyList.Allies.Where(a => a.AllyId.StartsWith("fb-") && a.AllyStatus == AllyStatus.ALLIED).Select(a => a.Name));
		Assert.Equal("FACEBOOK_INVITE_SUCCESS_MESSAGE", Element("MainMessageBody").label.text);
	}

	/// <summary>
	/// The page is a friend's invite link: its app request becomes an ally request for the friend's
	/// ally code, the friend's player, and is deleted. The page's music command reaches the game
	/// through its object's OnCommand.
	/// </summary>
	[Fact]
	public void TheWebPlayersInviteLinkRequestsItsSenderAsAllyAndThePagesMusicCommandMutesTheMusic()
	{
		EngineHost.IsWebPlayer = true;
		EngineHost.AbsoluteURL = "http://127.0.0.1/player.unity3d?request_ids=400000000000002";
		Start(TestGame.DATA_FILE);

		Assert.True(EngineHost.RunUntil(() => Domain.AllyList.Allies.Any(a => a.AllyStatus == AllyStatus.REQUEST_SENT && a.AllyCode == 222333444 && a.Name == "Second Friend"), MAX_SECONDS));
		string error = null;
		FB.API("400000000000002", HttpMethod.GET, result => error = result.Error);
		Assert.NotNull(error);

		GameObject.Find("_DeepLinkingSupport").SendMessage("OnCommand", "InverseMusic");
		Assert.Equal(1, Injector.Instance.Get<LocalPrefs>().GetSharedInt(AudioPoolSystem.MUSIC_MUTE_KEY));
	}

	private void Start(string dataFile)
	{
		_server = TestGame.StartServer(_dataPath, dataFile);
		Assert.True(StartGame());
	}

	/// <summary>
	/// Connects Facebook from the options popup and waits for the game's restart to show the main
	/// screen.
	/// </summary>
	private static void ConnectFacebook()
	{
		Injector before = Injector.Instance;
		Tap("OptionsButton");
		Tap("FBConnectButton");
		Assert.True(EngineHost.RunUntil(() => MainScreenShownBy(before), MAX_SECONDS));
	}
}
