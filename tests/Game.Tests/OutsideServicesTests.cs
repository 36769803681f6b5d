using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The outside services from the program's start, against the stand-in server (game server and
/// Synergy endpoints) on a free local port: sign-in and tracking, and real-money purchases, which
/// the stand-ins answer unpaid.
/// </summary>
[Collection("Engine")]
public class OutsideServicesTests : IDisposable
{
	private const float MAX_SECONDS = 120f;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "outside-services-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;

	public OutsideServicesTests()
	{
		_server = TestGame.StartServer(_dataPath);
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
		EngineHost.IsWebPlayer = false;
	}

	// The web player asks the director for the hosts, the user server for its device id, and posts
	// its events with the Synergy id the game server returned at sign-in and that device id.
	[Fact]
	public void TheWebPlayerPostsItsTrackingWithTheUserIdTheServerReturned()
	{
		EngineHost.IsWebPlayer = true;
		int before = SynergyEndpoints.Events.Count;

		Assert.True(TestGame.StartGame());

		Domain domain = Injector.Instance.Get<Domain>();
		Assert.Equal(GameDataFile.Load(TestGame.DATA_FILE).Player.SynergyId, domain.Player.SynergyId);
		Assert.True(EngineHost.RunUntil(() => SynergyEndpoints.Events.Skip(before).Any(e => e["uid"] == domain.Player.SynergyId && e["deviceId"] != null), MAX_SECONDS));
	}

	// A real-money purchase from the store: the editor's through the Nimble bridge, the web
	// player's through a Facebook payment. Both answer unpaid, so the game server credits nothing.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ARealMoneyPurchaseThatAnswersUnpaidCreditsNothing(bool webPlayer)
	{
		EngineHost.IsWebPlayer = webPlayer;
		Assert.True(TestGame.StartGame());
		Domain domain = Injector.Instance.Get<Domain>();
		PrototypeSynergyService synergy = Injector.Instance.Get<PrototypeSynergyService>();
		int gems = domain.Player.CurrencyOnHand((int)CurrencyEnum.Gems);
		PrototypeSynergyService.PurchaseResult? result = null;

		Injector.Instance.Get<StorePurchaseHelper>().Purchase("item-gem-pack", PurchaseLocationEnum.StoreTabsPopupView);
		Action<PrototypeSynergyService.PurchaseResult> helperCallback = synergy.UserPurchaseItemCallback;
		synergy.UserPurchaseItemCallback = r =>
		{
			result = r;
			helperCallback(r);
		};

		Assert.True(EngineHost.RunUntil(() => result != null, MAX_SECONDS));
		Assert.Equal(PrototypeSynergyService.PurchaseResult.FAILURE_PURCHASE_CANCELLED, result);
		Assert.False(synergy.IsTransactionInProgress());
		Assert.Equal(0, _server.Calls("StoreRpc/BuyItem"));
		Assert.Equal(gems, domain.Player.CurrencyOnHand((int)CurrencyEnum.Gems));
	}
}
