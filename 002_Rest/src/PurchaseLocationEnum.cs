/// <summary>
/// Where in the UI a purchase started; IStorePurchaseHelper.Purchase takes it alongside the item
/// id.
/// </summary>
public enum PurchaseLocationEnum
{
    None = 0,
    NewPackReveal = 1,
    FeaturedPackInterstitial = 2,
    StoreTabsPopupView = 3,
    PackOpeningScreenView = 4,
    NewsFeed = 5,
    BuyRevivePopupView = 6,
    RuneRevealPopupView = 7,
    DirectBuyInterstitialPopupView = 8,
    GearRevealPopupView = 9
}
