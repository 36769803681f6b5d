using System;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The news feed's interstitial and the gallery's hero pages, opened from the main screen against
/// the stand-in server on a free local port: taps on the views' own elements.
/// </summary>
[Collection("Engine")]
public class NewsAndGalleryTests : IDisposable
{
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "news-gallery-tests-" + Guid.NewGuid().ToString("N"));
	private GameServer _server;

	public NewsAndGalleryTests()
	{
		_server = TestGame.StartServer(_dataPath);
		Assert.True(StartGame());
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	/// <summary>
	/// The featured news opens its interstitial; the announcement's scroll view runs only in the
	/// popup, under its root, where it has what its frames need.
	/// </summary>
	[Fact]
	public void AnInterstitialsAnnouncementRunsOnlyInThePopup()
	{
		Tap("NewsFeedButtonElement");
		Tap("FeaturedNews_Button");
		Assert.True(UIC.IsVisible<InterstitialPopupView>());

		Assert.All(EngineHost.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<iGUIScrollView>()), s => Assert.NotNull(s.root));
	}

	/// <summary>
	/// A message's energy claimed below full adds just its amount: the boss node takes 2 of the
	/// 20, the claim gives its 1 back.
	/// </summary>
	[Fact]
	public void AMessagesEnergyClaimedBelowFullAddsJustItsAmount()
	{
		Domain domain = Injector.Instance.Get<Domain>();
		bool fought = false;
		Services.DoPVE(new ServiceActions(() => fought = true, error => { }), new Protos.BattleRequest { SquadIndex = domain.Squads.CurrentSquadIndex, TargetId = "map1", PveNodeStep = 3 });
		Assert.True(EngineHost.RunUntil(() => fought, 120f));
		// The top bar flashes a change for 2 seconds before it shows the number.
		EngineHost.RunFor(3f);
		Assert.Equal("18", Text("EnergyNumeratorLabel"));

		Tap("NewsFeedButtonElement");
		Tap("NewsFeed_Button");

		EngineHost.RunFor(3f);
		Assert.Equal("19", Text("EnergyNumeratorLabel"));
	}

	/// <summary>
	/// A hero's page loads the hero at the gallery's marker, each tier button shows the hero of its
	/// promotion level in the group, and Home leaves for the main screen.
	/// </summary>
	[Fact]
	public void AHerosGalleryPageShowsTheHeroOfEachTierAndHomeGoesBack()
	{
		Tap("BuiGalleryButtonElement");
		Tap("GalleryPopup_CategoryRightButton");
		Tap("PortraitButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<GalleryScreenView>(), 10f));
		Assert.True(EngineHost.RunUntil(() => GameObject.Find(GalleryScreenView.GALLERY_UNIT_MARKER_NAME).transform.childCount == 1, 10f));

		Tap("GalleryScreen_Tier2Button");
		Assert.Equal("Knight", Element("GalleryScreen_NameLabel").label.text);
		Tap("GalleryScreen_Tier4Button");
		Assert.Equal("Giant", Element("GalleryScreen_NameLabel").label.text);

		Tap("HomeButton");
		Assert.True(EngineHost.RunUntil(() => StateController.Instance.IsStateActive(typeof(MainScreenState)), 10f));
	}

	/// <summary>
	/// With nine more giants in a copy of the game data, the giants' page of the gallery holds ten
	/// portraits on two pages: the arrow turns to the second page and the popup stays open.
	/// </summary>
	[Fact]
	public void AGroupWithMoreThanAPageOfHeroesTurnsToItsSecondPage()
	{
		TestGame.Stop(_server, _dataPath);
		string giants = string.Concat(Enumerable.Range(101, 9).Select(id => "{ \"Id\": " + id + ", \"ThumbImage\": \"tex.Thumb_Squire\", \"Name\": \"Giant" + id
			+ "\", \"PromoteGroup\": " + id + ", \"PromotionLevel\": 0, \"Group\": [ \"GIANTS\" ], \"UnitPrefab\": \"unit.c_nug_t1_pre\", \"BasePrefab\": \"charbase_t\", "
			+ "\"FactionPrefab\": \"faction_red_icon\", \"Rarity\": 1, \"BaseHealth\": 100, \"BasePower\": 10, \"MaxLevel\": 10, \"TrainingXpWorth\": 20, \"Obtainable\": true, "
			+ "\"NumGearSlots\": 1, \"LevelTableRef\": \"unit\", \"ConsumeLevelTableRef\": \"consume\" },\n"));
		_server = TestGame.StartServer(_dataPath, data => data.Replace("\"Units\": [", "\"Units\": [\n" + giants));
		Assert.True(StartGame());
		Tap("BuiGalleryButtonElement");
		Tap("GalleryPopup_CategoryRightButton");
		Assert.Equal("GALLERY_GIANTS_TITLE", Text("GalleryPopup_SubcategoryLabel"));

		Tap("GalleryPopup_RightScrollButton");

		Assert.True(UIC.IsVisible<GalleryPopupView>());
		Element("GalleryPopup_LeftScrollButton");
		Assert.Null(Find("GalleryPopup_RightScrollButton"));
	}

	/// <summary>
	/// The game data gives its heroes no specialties, so the category arrow steps back from ALL past
	/// the empty specialty category to the factions, whose subcategory arrows lead on.
	/// </summary>
	[Fact]
	public void TheGallerysCategoryArrowSkipsAnEmptySpecialtyCategory()
	{
		Tap("BuiGalleryButtonElement");
		Tap("GalleryPopup_CategoryLeftButton");
		Assert.Equal("GALLERY_FACTION_TITLE", Text("GalleryPopup_CategoryLabel"));

		string faction = Text("GalleryPopup_SubcategoryLabel");
		Tap("GalleryPopup_SubcategoryRightButton");
		Assert.NotEqual(faction, Text("GalleryPopup_SubcategoryLabel"));
	}

	/// <summary>
	/// With every news item expired in a copy of the game data, the expired gem promo heads the feed;
	/// its button only plays the error sound, and another item still opens its interstitial.
	/// </summary>
	[Fact]
	public void AnExpiredGemPromoLeavesTheOtherNewsItemsTappable()
	{
		TestGame.Stop(_server, _dataPath);
		_server = TestGame.StartServer(_dataPath, data => data.Replace("\"InterstitialMessages\": [", "\"InterstitialMessages\": [ { \"Id\": \"gems-1\", \"TitleKey\": \"GEMS_TITLE\", "
			+ "\"SummaryKey\": \"GEMS_SUMMARY\", \"SummaryThumb\": \"tex.Test_Interstitial\", \"TextureKey\": [ \"tex.Test_Interstitial\" ], \"InterstitialType\": [ 1 ] },")
			.Replace("\"SummaryKey\"", "\"ExpireTime\": 1, \"SummaryKey\""));
		Assert.True(StartGame());
		Tap("NewsFeedButtonElement");
		Assert.Equal("GEMS_TITLE", Text("FeaturedNews_MessageTitle"));
		Tap("FeaturedNews_Button");

		// The third item, the loss offer: the stand-in's layout puts the close button over the second.
		Tap("NewsFeed_BackgroundButton", 3);

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<InterstitialPopupView>(), 10f));
	}
}
