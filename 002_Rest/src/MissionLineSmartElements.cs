/*
 * Shows one mission series as a leaderboard row and runs its reward-claim animation.
 * InitAndSetData wires the claim button and fills the currency icons in the star slots, then hands
 * off to SetData. SetData redraws the title, progress, reward and claimed stars from the series'
 * current mission, and UpdateForUpdatedMission reruns it later. A claim shows a busy overlay and
 * holds the top-bar currency animations before calling the service. Success plays a star-and-flash
 * sequence, and EndClaimSequence, reached on failure or after a delay, releases those holds and
 * hides the overlay.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class MissionLineSmartElements : Elements, ILoggable
{
	private const string PROGRESS_PATTERN = "{0}/{1}";
	private const string IMAGE_ASSET_PATTERN = "tex.ico_achievement_{0}";

	public iGUILabel TitleLabel;
	public iGUILabel DescriptionLabel;
	public iGUIImage MissionIcon;
	public iGUILabel MissionCurrencyRewardLabel;
	public iGUIImage MissionCurrencyRewardIconImage;
	public iGUIButton MissionClaimButton;
	public iGUIContainer MissionProgressContainer;
	public iGUIImage MissionProgressBarImage;
	public iGUILabel MissionProgressBarLabel;

	public iGUIImage FiveStarBackground;
	public iGUIImage OneStarBackground;

	public iGUIImage Star1Image;
	public iGUIImage Star2Image;
	public iGUIImage Star3Image;
	public iGUIImage Star4Image;
	public iGUIImage Star5Image;

	public iGUIImage StarCurrency1Image;
	public iGUIImage StarCurrency2Image;
	public iGUIImage StarCurrency3Image;
	public iGUIImage StarCurrency4Image;
	public iGUIImage StarCurrency5Image;

	public iGUIImage FlashImage;
	public iGUIImage UnitImage;

	/// <summary>
	/// Set by SetData; stays null until the first InitAndSetData, which is what
	/// UpdateForUpdatedMission checks.
	/// </summary>
	private MissionSeriesDO _missionSeries;
	private float STAR_FADE_IN_DURATION = 0.5f;
	private float FLASH_IN_DURATION = 0.3f;
	private float FLASH_OUT_DURATION = 0.3f;

	/// <summary>
	/// Every texture load in this class adds its handle here, including loads repeated on each
	/// refresh, and all of them are released together in OnDestroy.
	/// </summary>
	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	private BusyOverlay _achievementReqBO = new BusyOverlay();
	private LeaderboardPopupView _parentLeaderboard;

	/// <summary>
	/// Must run before UpdateForUpdatedMission or a claim, since it stores the series and the
	/// parent view that later steps use.
	/// </summary>
	public void InitAndSetData(MissionSeriesDO missionSeries, LeaderboardPopupView parentLeaderboard)
	{
		_parentLeaderboard = parentLeaderboard;

		MissionClaimButton.label.text = LocalizationManager.Instance.Localize("LEADERBOARD_MISSIONS_CLAIM");
		MissionClaimButton.clickUpCallback = OnClaimMission;

		FlashImage.setEnabled(false);

		//setup the stars
		iGUIImage[] singleMissionStars = {StarCurrency3Image};
		iGUIImage[] seriesMissionStars = {StarCurrency1Image, StarCurrency2Image, StarCurrency3Image, StarCurrency4Image, StarCurrency5Image};
		iGUIImage[] starArray = missionSeries.IsSingleMission() ? singleMissionStars : seriesMissionStars;

		if (missionSeries.IsSingleMission())
		{
			StarCurrency1Image.setEnabled(false);
			StarCurrency2Image.setEnabled(false);
			StarCurrency4Image.setEnabled(false);
			StarCurrency5Image.setEnabled(false);
		}

		//setup the currency rewards
		int i = 0;
		foreach (MissionDO missionDO in missionSeries.GetMissions())
		{
			// Only the first currency reward of each mission is read. Slots whose reward is
			// neither Gems nor Gold keep whatever image they already had.
			iGUIImage image = starArray[i++];
			var enumerator = missionDO.GetCurrencyRewardsEnumerator();
			enumerator.MoveNext();
			if (enumerator.Current.Key == CurrencyEnum.Gems || enumerator.Current.Key == CurrencyEnum.Gold)
			{
				string imagePath = CurrencyEnumHelper.GetIconFromEnum(enumerator.Current.Key);
				ResourceCacheUtil.LoadTextureIntoIGUIImage(imagePath, image, _textureHandles);
				image.setEnabled(true);
			}
		}

		SetData(missionSeries);
	}

	public void UpdateForUpdatedMission()
	{
		// Nothing to redraw before InitAndSetData has stored a series.
		if (_missionSeries == null)
		{
			return;
		}
		SetData(_missionSeries);
	}

	private void SetData(MissionSeriesDO missionSeries)
	{
		_missionSeries = missionSeries;

		MissionDO mission = _missionSeries.CurrentMission();
		// Progress is clamped to the target, so progress 7 of 5 shows "5/5" and a full bar rather
		// than an overfull one.
		int progressQuantity = (int)Mathf.Min(mission.ProgressQuantity, mission.CompletionQuantity);
		string titleKey = string.Format("ACHIEVEMENT_{0}_TITLE", mission.Id).ToUpper();
		string descriptionText = Injector.Instance.Get<MissionsHelper>().GetLocalizedMissonDescription(mission);
		string progressCount = progressQuantity.ToString();
		string totalCount = mission.CompletionQuantity.ToString();
		string imageName = string.Format(IMAGE_ASSET_PATTERN, mission.Id);
		bool readyForCollection = _missionSeries.NeedsCollection();
		bool isSingleMission = _missionSeries.IsSingleMission();
		int numberOfMissionsClaimed = _missionSeries.NumberOfMissionsClaimed();
		// The enumerator is advanced once to the first reward. It is kept so the reward label
		// below can use its value, and so the check at the end can look for a second reward.
		var enumerator = mission.GetCurrencyRewardsEnumerator();
		enumerator.MoveNext();
		if (enumerator.Current.Key == CurrencyEnum.Gems || enumerator.Current.Key == CurrencyEnum.Gold)
		{
			string imagePath = CurrencyEnumHelper.GetIconFromEnum(enumerator.Current.Key);
			ResourceCacheUtil.LoadTextureIntoIGUIImage(imagePath, MissionCurrencyRewardIconImage, _textureHandles);
		}

		//text fields
		TitleLabel.label.text = LocalizationManager.Instance.Localize(titleKey);
		DescriptionLabel.label.text = descriptionText;

		//images
		ResourceCacheUtil.LoadTextureIntoIGUIImage(imageName, MissionIcon, _textureHandles);

		//mission reward
		MissionCurrencyRewardLabel.label.text = "+" + enumerator.Current.Value.ToString();

		//achievement complete button
		MissionClaimButton.setEnabled(readyForCollection);

		//mission progress bar
		MissionProgressContainer.setEnabled(!readyForCollection && mission.CompletionQuantity > 1);
		MissionProgressBarLabel.label.text = string.Format(PROGRESS_PATTERN, progressCount, totalCount);
		// The bar width is the fraction done, e.g. 3 of 4 gives a width of 0.75.
		MissionProgressBarImage.setWidth((progressQuantity * 1f) / (mission.CompletionQuantity * 1f));

		//toggle between bacground images as needed
		FiveStarBackground.setEnabled(!isSingleMission);
		OneStarBackground.setEnabled(isSingleMission);

		//set the stars that are claimed
		Star1Image.setEnabled(numberOfMissionsClaimed >= 1 && !isSingleMission);
		Star2Image.setEnabled(numberOfMissionsClaimed >= 2 && !isSingleMission);
		Star3Image.setEnabled(numberOfMissionsClaimed >= 3 || (numberOfMissionsClaimed >= 1 && isSingleMission));
		Star4Image.setEnabled(numberOfMissionsClaimed >= 4 && !isSingleMission);
		Star5Image.setEnabled(numberOfMissionsClaimed >= 5 && !isSingleMission);

		//check if there are unit rewards
		if (mission.GetUnitRewards().Count == 0)
		{
			UnitImage.enabled = false;
		}
		else
		{
			// A unit reward takes the place of the currency icon and amount. Only the first unit
			// ID in the list is pictured.
			UnitImage.enabled = true;
			MissionCurrencyRewardIconImage.enabled = false;
			MissionCurrencyRewardLabel.enabled = false;

			UnitDefinitionDO unitDef = null;
			Injector.Instance.Get<Domain>().UnitDefinitions.UnitDefinitions.TryGetValue(mission.GetUnitRewards()[0], out unitDef);

			if(unitDef != null)
			{
				ResourceCacheUtil.LoadTextureIntoIGUIImage(unitDef.ThumbImage, UnitImage, _textureHandles);
				// The frame image goes into composite layer 0 of the same element, over the
				// thumbnail.
				ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(unitDef.FrameImage, UnitImage, 0, _textureHandles);

			}
			else
			{
				this.LogError("Failed to find unitDef for ID: " + mission.GetUnitRewards()[0]);
			}
		}

		//not really a great way to inform player of more than one reward, but if they have pushed substantial achievements we shouldn't do this
		if (enumerator.MoveNext())
		{
			this.LogWarning("mission " + mission.Id + " has multiple rewards; only one will be shown.");
		}
	}

	/// <summary>
	/// The claim targets the current mission of the stored series.
	/// </summary>
	private void OnClaimMission(iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();

		//parent bo & animations now prevent further clicks so no need for it on the button element now.
		_achievementReqBO.Show(BusyOverlay.BusyOverlayMode.darkenedScreen);
		// Top-bar currency animations are held until EndClaimSequence releases them from this
		// row's reward icon.
		GlobalUi.Instance.Top.HoldPremiumCurrencyAnimation();
		GlobalUi.Instance.Top.HoldSoftCurrencyAnimation();

		// A failure goes straight to EndClaimSequence with the error string, which undoes the
		// overlay and the holds.
		Services.ClaimAchievement(new ServiceActions { Succeeded = OnClaimSucceeded, Failed = EndClaimSequence }, new Protos.ClaimAchievementRequest{AchievementId = _missionSeries.CurrentMission().Id});
	}

	private void OnClaimSucceeded()
	{
		AudioPoolSystem.Instance.PlayMissionClaimedSound();

		// Timeline: the star fades in over 0.5 s, the flash fades in from 0.5 to 0.8 s and out
		// from 0.8 to 1.1 s. The parent refreshes at 0.8 s and the sequence ends at 1.1 s.
		float totalWaitTime = STAR_FADE_IN_DURATION + FLASH_IN_DURATION;
		float totalWaitToShutdown = totalWaitTime + FLASH_OUT_DURATION;

		iGUIImage starImageToDisplay = Star3Image;
		if (!_missionSeries.IsSingleMission())
		{
			int numberOfMissiongClaimed = _missionSeries.NumberOfMissionsClaimed();
			// The count picks which star animates, e.g. 2 gives Star2. Any value outside 1 to 4
			// falls to Star5.
			switch (numberOfMissiongClaimed)
			{
				case 1:
					starImageToDisplay = Star1Image;
					break;
				case 2:
					starImageToDisplay = Star2Image;
					break;
				case 3:
					starImageToDisplay = Star3Image;
					break;
				case 4:
					starImageToDisplay = Star4Image;
					break;
				default:
					starImageToDisplay = Star5Image;
					break;
			}
		}

		//set the star to be scaled and rotated
		starImageToDisplay.setEnabled(true);
		starImageToDisplay.setOpacity(0f);
		starImageToDisplay.rotateTo(90f, 0f, 0f, STAR_FADE_IN_DURATION, iTweeniGUI.EaseType.easeInQuad);
		starImageToDisplay.scaleTo(3f, 1f, 0f, STAR_FADE_IN_DURATION, iTweeniGUI.EaseType.easeInQuad);
		starImageToDisplay.fadeTo(1f, 0f, STAR_FADE_IN_DURATION);

		//set up the flash
		FlashImage.setEnabled(true);
		FlashImage.setOpacity(0f);
		FlashImage.fadeTo(1f, STAR_FADE_IN_DURATION, FLASH_IN_DURATION, iTweeniGUI.EaseType.easeInQuad);
		FlashImage.fadeTo(0f, totalWaitTime, FLASH_OUT_DURATION, iTweeniGUI.EaseType.easeOutQuad);

		//can't do this in a normal tween callback because the item is disabled at that point
		Injector.Instance.Get<CoroutineCreator>().DelayAction(() => EndClaimSequence(null), totalWaitToShutdown);
		Injector.Instance.Get<CoroutineCreator>().DelayAction(() => _parentLeaderboard.UpdatedForUpdatedMissions(), totalWaitTime);

		// Mission totals update at once, while the row refresh waits for the flash peak.
		_parentLeaderboard.UpdateMissionTotals();
	}

	/// <summary>
	/// Used both as the service failure callback and, with null, as the delayed end of a successful
	/// claim.
	/// </summary>
	private void EndClaimSequence(string error = null)
	{
		GlobalUi.Instance.Top.ReleasePremiumCurrencyAnimation(MissionCurrencyRewardIconImage, false);
		GlobalUi.Instance.Top.ReleaseSoftCurrencyAnimation(MissionCurrencyRewardIconImage, false);
		FlashImage.setEnabled(false);
		_achievementReqBO.Hide();
	}

	private void OnDisable()
	{
		// Keeps the darkened overlay from staying on screen when the row is disabled in the middle
		// of a claim.
		if (_achievementReqBO.IsShowing())
		{
			_achievementReqBO.Hide();
		}
	}

	private void OnDestroy()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
