/*
 * Drives the staggered entrance of the battle-results reward rows and holds the popup's widget
 * references. AnimatedRewardCurrencyElements restarts one coroutine that hides every row, slides
 * each into place with a tally sound, and then counts up its amount. SpeedUpElementAnimation sets
 * a flag that the running coroutine reads between rows, so later rows snap into place and the last
 * pass settles any tweens still moving. After the rows, both top-bar currency animations are
 * released exactly once per run, either by the coroutine or by ReleasePendingCurrencyAnimations,
 * since they share two flags. The optional callback fires 2.75 seconds after the release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Protos;
using UnityEngine;

public class BattleResultsPopupElements : Elements 
{
	// Reward animation statics
	private const float REWARD_ELEMENT_ENTER_FADE_IN_TIME = 0.15f;
	private const float REWARD_ELEMENT_SLIDE_IN_TIME = 0.75f;
	private const float REWARD_ELEMENT_ENTER_DELAY = 0.8f;
	private const float REWARD_ELEMENT_AWESOME_ENTER_DELAY = 1f;


	/// <summary>
	/// Public but hidden from the Inspector, so these references are set and read by code outside
	/// this class rather than in the editor.
	/// </summary>
	[HideInInspector]public iGUI.iGUIContainer BattleResultsContainer;
	[HideInInspector]public iGUI.iGUIButton shopButton;
	[HideInInspector]public iGUI.iGUIButton AllyButton;
	[HideInInspector]public iGUI.iGUIButton retryBattleButton;
	[HideInInspector]public iGUI.iGUIButton newBattleButton;
	[HideInInspector]public iGUI.iGUIButton heroesButton;
	[HideInInspector]public iGUI.iGUIButton mapButton;
	[HideInInspector]public iGUI.iGUIButton NexusMapButton;
	[HideInInspector]public iGUI.iGUIButton pveContinueButton;
	[HideInInspector]public iGUI.iGUIContainer pveButtonsContainer;
	[HideInInspector]public iGUI.iGUIContainer pvpButtonsContainer;
	[HideInInspector]public iGUI.iGUIContainer BattleResultsPopup_rewardsContainer;
	[HideInInspector]public iGUI.iGUIContainer BattleResultsPopup_rosterContainer;
	[HideInInspector]public iGUI.iGUIContainer pvpButtonsMatchmakeContainer;
	[HideInInspector]public iGUI.iGUIContainer pvpButtonsReturnToEventContainer;
	[HideInInspector]public iGUI.iGUIButton pvpContinueButton;
	[HideInInspector]public iGUI.iGUILabel battleResultsTitle;
	[HideInInspector]public iGUI.iGUILabel TitleLabel;

	// Animation state
	private bool shouldSpeedUpElementAnimation = false;
	/// <summary>
	/// Rows whose landing effect has already run in the current animation; recreated at the start
	/// of each run.
	/// </summary>
	private List<RewardAnimationInfo> _landedRewardItems;
	/// <summary>
	/// Both currency flags are shared with ReleasePendingCurrencyAnimations, so each top-bar
	/// animation is released only once per run whichever path reaches it first.
	/// </summary>
	private bool _softCurrencyReleased;
	private bool _premiumCurrencyReleased;
	/// <summary>
	/// Called once, then cleared, when the coroutine finishes; a restart replaces it.
	/// </summary>
	private Action _animationFinishedCallback;

	public class RewardAnimationInfo
	{
		public BattleResultsRewardSmartElements _element;
		public RewardCoolness _coolness;
		/// <summary>
		/// Destination of the row; the coroutine parks the row at x = -1000 and moves it back here.
		/// </summary>
		public Vector3 _originalPosition;
		public RewardCurrency _currencyType;
		public RewardAnimationInfoOrdering _ordering;
		/// <summary>
		/// When both amounts are zero no quantity is shown. Otherwise the shown total is base +
		/// bonus, for example 50 + 10 gives 60, drawn green because the bonus is above zero.
		/// </summary>
		public int _animateBaseAmount;
		public int _animateBonusAmount;

		public RewardAnimationInfoOrdering Ordering
		{
			get { return _ordering; }
		}
	}

	public enum RewardAnimationInfoOrdering
	{
		XP,
		Gold,
		Gem,
		Potion,
		TrophyOrBanner,
		NexusKey,
		PackVoucher,
		Rune,
		Gear,
		Unit,
		Other
	}

	/// <summary>
	/// Declaration order matters, because the coroutine tests coolness &gt;= COOL, which matches
	/// both COOL and AWESOME.
	/// </summary>
	public enum RewardCoolness
	{
		NORMAL,
		COOL,
		AWESOME
	}

	public enum RewardCurrency
	{
		NONE,
		SOFT,
		PREMIUM
	}

	private void Awake()
	{
		// Fills _domain, which the tally sounds read.
		this.Inject();
	}

	public void AnimatedRewardCurrencyElements(List<RewardAnimationInfo> rewardElements, Action animationFinishedCallback = null)
	{
		_animationFinishedCallback = animationFinishedCallback;
		shouldSpeedUpElementAnimation = false;
		// Stopping by name ends any earlier run, so two runs never move the same rows at once.
		StopCoroutine("AnimatedRewardCurrencyElementsCT");
		StartCoroutine("AnimatedRewardCurrencyElementsCT", rewardElements);
	}

	private IEnumerator NotifyRewardItemLanded(RewardAnimationInfo reward, float secondsDelay)
	{
		yield return new WaitForSeconds(secondsDelay);
		OnRewardItemLanded(reward);
	}

	private void OnRewardItemLanded(RewardAnimationInfo reward)
	{
		// Both the delayed notifier and the speed-up pass can report the same row, so this check
		// keeps the XP sparkle from playing twice.
		if(_landedRewardItems.Contains(reward))
		{
			return;
		}

		_landedRewardItems.Add(reward);

		if(reward.Ordering.Equals(RewardAnimationInfoOrdering.XP))
		{
			GlobalUi.Instance.Top.PlayXPCelebrationSparkle();
		}
	}

	private IEnumerator AnimatedRewardCurrencyElementsCT(List<RewardAnimationInfo> rewardItems)
	{
		_softCurrencyReleased = false;
		_premiumCurrencyReleased = false;

		foreach(var rewardItem in rewardItems)
		{
			// Every row is hidden and moved off-screen before any row is shown, so none flashes at
			// its final spot.
			rewardItem._element.battleResultsRewardContainer.setOpacity(0);
			rewardItem._element.battleResultsRewardContainer.setX(-1000f);
		}

		_landedRewardItems = new List<RewardAnimationInfo>();
		int i;
		for(i = 0; i < rewardItems.Count; i++)
		{
			var rewardItem = rewardItems[i];

			rewardItem._element.battleResultsRewardContainer.fadeTo(1f, REWARD_ELEMENT_ENTER_FADE_IN_TIME);
			// A sound plays for every row, even when the animation is sped up.
			PlayTallySFX(i, rewardItems.Count);

			// The flag is read on every iteration, so a speed-up requested partway through skips
			// the waits only for the rows that remain.
			if(shouldSpeedUpElementAnimation)
			{
				rewardItem._element.battleResultsRewardContainer.setPosition(rewardItem._originalPosition);
				OnRewardItemLanded(rewardItem);
			}
			else
			{
				rewardItem._element.battleResultsRewardContainer.moveTo(new Rect(rewardItem._originalPosition.x, rewardItem._originalPosition.y, 1, 1), REWARD_ELEMENT_SLIDE_IN_TIME, iTweeniGUI.EaseType.easeOutExpo);
				// The landing is reported only after the slide time has passed, which matches the
				// end of the tween.
				StartCoroutine(NotifyRewardItemLanded(rewardItem, REWARD_ELEMENT_SLIDE_IN_TIME));
				yield return new WaitForSeconds(rewardItem._coolness != RewardCoolness.AWESOME ? REWARD_ELEMENT_AWESOME_ENTER_DELAY : REWARD_ELEMENT_ENTER_DELAY );
			}

			if(rewardItem._coolness >= RewardCoolness.COOL)
			{
				rewardItem._element.AnimateBackgroundEffect();
			}

			var hasBaseAmount = rewardItem._animateBaseAmount != 0;
			var hasBonusAmount = rewardItem._animateBonusAmount != 0;
			if(hasBaseAmount || hasBonusAmount)
			{
				if(shouldSpeedUpElementAnimation)
				{
					rewardItem._element.SetQuantity(rewardItem._animateBaseAmount + rewardItem._animateBonusAmount, rewardItem._animateBonusAmount > 0 ? UIUtils.StyleGreen : Color.white);
				}
				else
				{
					rewardItem._element.AnimateData(rewardItem._animateBaseAmount, rewardItem._animateBonusAmount);	
				}
			}
		}

		// Rows started before the skip may still be tweening or counting up. This pass stops those
		// coroutines, pins each row to its target and writes the final amount.
		if(shouldSpeedUpElementAnimation)
		{
			// in case we were skipping with enough time to make sure that they would actually set their position
			foreach(var rewardItem in rewardItems)
			{
				// A row that is not yet at its target x has not had its landing handled, so it is
				// reported here.
				if(rewardItem._originalPosition.x != rewardItem._element.battleResultsRewardContainer.positionAndSize.x)
				{
					OnRewardItemLanded(rewardItem);
				}
				rewardItem._element.battleResultsRewardContainer.StopAllCoroutines();
				rewardItem._element.battleResultsRewardContainer.setPosition(rewardItem._originalPosition);
				rewardItem._element.battleResultsRewardContainer.moveTo(new Rect(rewardItem._originalPosition.x, rewardItem._originalPosition.y, 1, 1), 0);

				rewardItem._element.StopAllCoroutines();

				if(rewardItem._coolness >= RewardCoolness.COOL)
				{
					rewardItem._element.AnimateBackgroundEffect();
				}

				var hasBaseAmount = rewardItem._animateBaseAmount != 0;
				var hasBonusAmount = rewardItem._animateBonusAmount != 0;
				if(hasBaseAmount || hasBonusAmount)
				{
					rewardItem._element.SetQuantity(rewardItem._animateBaseAmount + rewardItem._animateBonusAmount, rewardItem._animateBonusAmount > 0 ? UIUtils.StyleGreen : Color.white);
				}
			}
		}

		foreach(var rewardItem in rewardItems)
		{
			if(rewardItem._currencyType == RewardCurrency.SOFT)
			{
				_softCurrencyReleased = true;
				GlobalUi.Instance.Top.ReleaseSoftCurrencyAnimation(rewardItem._element.battleResultsRewardImage, false);
			}
			else if(rewardItem._currencyType == RewardCurrency.PREMIUM)
			{
				_premiumCurrencyReleased = true;
				GlobalUi.Instance.Top.ReleasePremiumCurrencyAnimation(rewardItem._element.battleResultsRewardImage, false);
			}
		}

		// If no row carried this currency, the top-bar animation is still released with no source
		// image.
		if(!_softCurrencyReleased)
		{
			_softCurrencyReleased = true;
			GlobalUi.Instance.Top.ReleaseSoftCurrencyAnimation(null, false);
		}

		if(!_premiumCurrencyReleased)
		{
			_premiumCurrencyReleased = true;
			GlobalUi.Instance.Top.ReleasePremiumCurrencyAnimation(null, false);
		}

		yield return new WaitForSeconds(2.75f);

		if(_animationFinishedCallback != null)
		{
			_animationFinishedCallback();
			_animationFinishedCallback = null;
		}
	}

	private void PlayTallySFX(int rewardIndex, int totalNumberOfRewards)
	{
		var sound = AudioPoolSystem.Instance;
		AudioClip clipToUse = null;

		// The first and last rows take precedence over alternation. With four rows the clips are
		// First, 1, 2, Last. A single row gets only First.
		if(rewardIndex == 0)
		{
			//this is the first element to animate
			clipToUse = _domain.BattleResult.Result == Outcome.VICTORY ? sound.UITallyWinFirst : sound.UITallyLossFirst;
		}
		else if(rewardIndex == totalNumberOfRewards - 1)
		{
			//this is the last element to animate
			clipToUse = _domain.BattleResult.Result == Outcome.VICTORY ? sound.UITallyWinLast : sound.UITallyLossLast;
		}
		else if(rewardIndex % 2 == 1)
		{
			//this is a second element
			clipToUse = _domain.BattleResult.Result == Outcome.VICTORY ? sound.UITallyWin1 : sound.UITallyLoss1;
		}
		else
		{
			//this is the first in a pair
			clipToUse =  _domain.BattleResult.Result == Outcome.VICTORY ? sound.UITallyWin2 : sound.UITallyLoss2;
		}

		if(clipToUse != null)
		{
			sound.PlaySoundEffect(clipToUse);
		}
	}

	public void SpeedUpElementAnimation(bool enable = true)
	{
		shouldSpeedUpElementAnimation = enable;
	}

	public void ReleasePendingCurrencyAnimations()
	{
		if(!_softCurrencyReleased)
		{
			_softCurrencyReleased = true;
			GlobalUi.Instance.Top.ReleaseSoftCurrencyAnimation(null, false);
		}

		if(!_premiumCurrencyReleased)
		{
			_premiumCurrencyReleased = true;
			GlobalUi.Instance.Top.ReleasePremiumCurrencyAnimation(null, false);
		}
	}

	/// <summary>
	/// Forwards to each row, with no state kept here. StopCyclingRewards mirrors it.
	/// </summary>
	public void CycleRewards(List<RewardAnimationInfo> rewardElements)
	{
		foreach(var reward in rewardElements)
		{
			reward._element.CycleRewards();
		}
	}

	public void StopCyclingRewards(List<RewardAnimationInfo> rewardElements)
	{
		foreach(var reward in rewardElements)
		{
			reward._element.StopCyclingRewards();
		}
	}
}
