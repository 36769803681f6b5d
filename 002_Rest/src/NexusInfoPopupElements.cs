/*
 * Fills a Nexus map info popup from a NexusMapDO and picks one of two layouts. Maps without a
 * chaser unit get the plain container. Maps with one get the reward container, which shows the
 * unit's stats, initiative icon, portrait and an optional bonus row. Awake must inject the
 * localization and state dependencies before Setup runs. Every texture loaded during Setup adds
 * its handle to a shared list, and Shutdown releases those handles.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// Manages the popup elements for showing information on a Nexus Map. There are two versions with slightly different layouts because not
/// all event types have rewards, and thus we need to move the portrait up.
/// </summary>
public class NexusInfoPopupElements : Elements
{
    /// <summary>
    /// Shared by both layouts, so Setup sets it before it picks a branch.
    /// </summary>
    [SerializeField] private iGUILabel _titleLabel;
    
    // With reward variables
    [SerializeField] private iGUIContainer _infoWithRewardContainer;
    [SerializeField] private iGUILabel _eventTitleWithRewardLabel;
    [SerializeField] private iGUILabel _eventDescriptionWithRewardLabel;
    [SerializeField] private iGUIImage _portrait;
    [SerializeField] private iGUILabel _rewardLabel;
    [SerializeField] private iGUILabel _unitLabel;
    [SerializeField] private iGUILabel _minPowerLabel;
    [SerializeField] private iGUILabel _maxPowerLabel;
    [SerializeField] private iGUILabel _minHealthLabel;
    [SerializeField] private iGUILabel _maxHealthLabel;
    [SerializeField] private iGUIImage _initiativeIconFast;
    [SerializeField] private iGUIImage _initiativeIconNormal;
    [SerializeField] private iGUIImage _initiativeIconSlow;
    [SerializeField] private iGUILabel _initiativeLabel;
    [SerializeField] private iGUILabel _maxLabel;
    [SerializeField] private iGUIContainer _bonusWithRewardContainer;
    [SerializeField] private iGUIImage _bonusWithRewardIcon;
    [SerializeField] private iGUILabel _bonusWithRewardLabel;

    // Without reward variables
    [SerializeField] private iGUIContainer _infoWithoutRewardContainer;
    [SerializeField] private iGUILabel _eventTitleWithoutRewardLabel;
    [SerializeField] private iGUILabel _eventDescriptionWithoutRewardLabel;
    [SerializeField] private iGUIImage _bonusWithoutRewardIcon;
    [SerializeField] private iGUILabel _bonusWithoutRewardLabel;

    [SerializeField] private iGUILabel _categoryLabel;
    [SerializeField] private iGUIImage _categoryHeader;

    [SerializeField] private iGUIButton _closeButton;

    /// <summary>
    /// Both injected fields stay null until Awake calls Inject.
    /// </summary>
    [Inject] private LocalizationManager _lm;
    [Inject] private StateController _sc;

    /// <summary>
    /// Texture handles from every Setup call collect here until Shutdown releases them.
    /// </summary>
    private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

    private static readonly string NEXUS_MAP_INFO_TITLE_KEY = "NEXUS_MAP_INFO_TITLE";
    private static readonly string NEXUS_MAP_INFO_REWARD_TITLE_KEY = "NEXUS_MAP_INFO_REWARD_TITLE";
    private static readonly string NEXUS_MAP_INFO_MAX_STAT_KEY = "NEXUS_MAP_INFO_MAX_STAT";
    private static readonly string NEXUS_MAP_INFO_INITIATIVE_KEY_PREFIX = "NEXUS_INFO_INITIATIVE_";

    private void Awake()
    {
        this.Inject();
    }

    public void Setup(iGUIEventCallback closeCallback, NexusMapDO nexusMap)
    {
        // The title, category text and header colour come from the event and are the same in both
        // layouts.
        _titleLabel.label.text = _lm.Localize(NEXUS_MAP_INFO_TITLE_KEY);

        _categoryLabel.label.text = _lm.Localize(nexusMap.NexusEvent.CategoryLocKey);
        _categoryHeader.setBackgroundColor(nexusMap.NexusEvent.CategoryColor);

        // A null chaser unit means the map shows no reward, so the plain layout is used and the
        // unit-stat fields are left untouched.
        if (nexusMap.ChaserUnitId == null)  // No known reward map
        {
            _eventTitleWithoutRewardLabel.label.text = _lm.Localize(nexusMap.TitleKey);
            _eventDescriptionWithoutRewardLabel.label.text = _lm.Localize(nexusMap.DescriptionKey);
            _bonusWithoutRewardLabel.label.text = _lm.Localize(nexusMap.GameChangerDescKey);
            // A null texture key clears the icon, so an image left from an earlier Setup call does
            // not stay on screen.
            if (nexusMap.GameChangerTextureKey == null)
            {
                _bonusWithoutRewardIcon.image = null;
            }
            else
            {
                ResourceCacheUtil.LoadTextureIntoIGUIImage(nexusMap.GameChangerTextureKey, _bonusWithoutRewardIcon,
                    _textureHandles);
            }

            // Only one of the two containers is enabled, which keeps the layouts from overlapping.
            _infoWithRewardContainer.enabled = false;
            _infoWithoutRewardContainer.enabled = true;
        }
        else
        {
            _eventTitleWithRewardLabel.label.text = _lm.Localize(nexusMap.TitleKey);
            _eventDescriptionWithRewardLabel.label.text = _lm.Localize(nexusMap.DescriptionKey);
            // A null bonus description hides the whole bonus row in the reward layout.
            if (nexusMap.GameChangerDescKey == null)
            {
                _bonusWithRewardContainer.enabled = false;
            }
            else
            {
                _bonusWithRewardLabel.label.text = _lm.Localize(nexusMap.GameChangerDescKey);
                if (nexusMap.GameChangerTextureKey == null)
                {
                    _bonusWithRewardIcon.image = null;
                }
                else
                {
                    ResourceCacheUtil.LoadTextureIntoIGUIImage(nexusMap.GameChangerTextureKey, _bonusWithRewardIcon,
                        _textureHandles);
                }
                _bonusWithRewardContainer.enabled = true;
            }

            _rewardLabel.label.text = _lm.Localize(NEXUS_MAP_INFO_REWARD_TITLE_KEY);
            _maxLabel.label.text = _lm.Localize(NEXUS_MAP_INFO_MAX_STAT_KEY);
            // The branch guarantees ChaserUnitId is not null, so the cast to int cannot fail on a
            // missing value.
            UnitDefinitionDO unitDef = _domain.UnitDefinitions.FindUnitDefinition((int)nexusMap.ChaserUnitId);

            _unitLabel.label.text = _lm.Localize(unitDef.DefaultName);
            _minPowerLabel.label.text = unitDef.BasePower.ToString();
            // The maximum shown is the max-level stat plus the full fortify bonus. For example, a
            // PowerAtMaxLevel of 100 and a MaxFortifyPowerBonus of 20 display "120".
            _maxPowerLabel.label.text = (unitDef.PowerAtMaxLevel + unitDef.MaxFortifyPowerBonus).ToString();
            _minHealthLabel.label.text = unitDef.BaseHealth.ToString();
            _maxHealthLabel.label.text = (unitDef.HealthAtMaxLevel + unitDef.MaxFortifyHealthBonus).ToString();
            // The key is the prefix plus the enum name, so Initiative.Fast looks up
            // "NEXUS_INFO_INITIATIVE_Fast".
            _initiativeLabel.label.text = _lm.Localize(NEXUS_MAP_INFO_INITIATIVE_KEY_PREFIX + unitDef.Initiative);

            // Each icon is enabled only when its value matches, so at most one of the three shows.
            _initiativeIconFast.setEnabled(unitDef.Initiative == Initiative.Fast);
            _initiativeIconNormal.setEnabled(unitDef.Initiative == Initiative.Normal);
            _initiativeIconSlow.setEnabled(unitDef.Initiative == Initiative.Slow);
            // The thumbnail goes into the portrait image, and the frame goes into composite layer
            // 0 of that same element. Both handles join the shared list.
            ResourceCacheUtil.LoadTextureIntoIGUIImage(unitDef.ThumbImage, _portrait,
                _textureHandles);
            ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(unitDef.FrameImage, _portrait,
                0, _textureHandles);

            // The lambda captures unitDef, so a click opens the gallery filtered to that unit's
            // promotion group.
            _portrait.clickCallback = element =>
            {
                _sc.EnterState<GalleryScreenState>(new Hashtable
                {
                    { "SELECTED_PROMOTION_GROUP_KEY", unitDef.PromoteGroup },
                    { "PROMOTION_GROUPS_KEY", new List<int> { unitDef.PromoteGroup } }
                }, BusyOverlay.BusyOverlayMode.rotatingTips, 0, "CLICKCATCHER_WAIT");
            };

            _infoWithRewardContainer.enabled = true;
            _infoWithoutRewardContainer.enabled = false;
        }

        // The caller decides what closing does, and the callback is wired the same way in both
        // layouts.
        _closeButton.clickUpCallback = closeCallback;
    }

    /// <summary>
    /// Releases each handle gathered by Setup.
    /// </summary>
    public override void Shutdown()
    {
        foreach (var handle in _textureHandles)
        {
            handle.Release();
        }
    }
}
