/*
 * Fills one rank-bracket row in a PVP event info popup with the top reward's icon, frame and
 * quantity, the bracket's rank range, and a highlight when the player's rank falls inside it. Taps
 * are passed to the parent popup's SelectRankReward, but only when the release is within swipe
 * tolerance of the press, so dragging a scrolling list does not select.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class PVPEventBannersRankRewardsSmartElements : Elements
{
  [HideInInspector]
  public iGUIImage PVPEventBannersRankRewards_SelectionImage;
  [HideInInspector]
  public iGUIImage PVPEventBannersRankRewards_SeparatorImage;
  [HideInInspector]
  public iGUIImage PVPEventBannersRankRewards_RewardImage;
  [HideInInspector]
  public iGUILabel PVPEventBannersRankRewards_QuantityLabel;
  [HideInInspector]
  public iGUILabel PVPEventBannersRankRewards_RankLabel;
  [HideInInspector]
  public iGUIButton PVPEventBannersRankRewards_RewardButton;

  private GameEventRankAwardDO _rankAward;
  public GameEventRankAwardDO RankAward { get { return _rankAward; } }
  private PVPEventInfoPopupView _parent;

  /// <summary>
  /// Holds the input position of the last press on the reward button. It is compared on release to
  /// tell a tap from a swipe.
  /// </summary>
  private Vector2 _navigationPressCoordinates = new Vector2(0f, 0f);

  /// <summary>
  /// Loaded texture handles go into the caller's list, so the caller owns their release.
  /// </summary>
  public void SetData(GameEventRankAwardDO reward, int playerRank, PVPEventInfoPopupView parent, List<ResourceHandle> textureHandles)
  {
    _rankAward = reward;
    _parent = parent;

    PVPEventBannersRankRewards_SelectionImage.enabled = reward.IntersectsPlayersRank(playerRank);

    int quantity;
    string iconName;
    string frameIconName;
    // When no top reward asset is returned, the icon and quantity label keep whatever they showed
    // before.
    if (reward.GetTopRewardAsset(out iconName, out quantity, out frameIconName))
    {
      ResourceCacheUtil.LoadTextureIntoIGUIImage(iconName, PVPEventBannersRankRewards_RewardImage, textureHandles);
      ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(frameIconName, PVPEventBannersRankRewards_RewardImage, 0, textureHandles);

      PVPEventBannersRankRewards_QuantityLabel.label.text = "+" + quantity.ToString();
    }

    var localizationManager = Injector.Instance.Get<LocalizationManager>();
    // Ranks are stored from zero and shown from one. For example, HighestRank 0 and LowestRank 9
    // show as 1 and 10.
    PVPEventBannersRankRewards_RankLabel.label.text = localizationManager.LocalizeAndFormat("PVP_EVENT_BRACKET", reward.HighestRank + 1, reward.LowestRank + 1);

    PVPEventBannersRankRewards_RewardButton.clickDownCallback = OnNavigationButtonDown;
    PVPEventBannersRankRewards_RewardButton.clickUpCallback = OnNavigationButton;
  }

  public void HideSeparator()
  {
    PVPEventBannersRankRewards_SeparatorImage.enabled = false;
  }

  private void OnNavigationButtonDown(iGUIElement element)    
  {
    _navigationPressCoordinates = UIUtils.GetInputCoordinates();
  }

  private void OnNavigationButton(iGUIElement element)
  {   
    // Releases that moved beyond swipe tolerance since the press are ignored.
    if (UIUtils.IsWithinSwipeTolerance(_navigationPressCoordinates))
    {
      AudioPoolSystem.Instance.PlayUIButtonClick();
      
      _parent.SelectRankReward(_rankAward);
      AudioPoolSystem.Instance.PlayUIButtonClick();
    }
  }
}
