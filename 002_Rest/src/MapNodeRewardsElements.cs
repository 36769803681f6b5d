/*
 * Shows a quest node's reward preview: gold, XP and gem amounts as "+N" labels, plus a chance-at
 * item slot that cycles through reward icons. The cycle runs as a small state machine. Update
 * checks three flags, and Invoke-scheduled methods set them again, so each icon fades in, holds,
 * fades out and is replaced, looping through _rewardPreviews.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

/// <summary>
/// Map node rewards elements.
/// </summary>
public class MapNodeRewardsElements : MonoBehaviour
{
	private static readonly string ITEM_REWARD_LABEL = "REWARD_CHANCE_AT";
	private static readonly string QUANTITY_FORMAT = "+{0}";

	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

#region Serialized Fields
	[SerializeField]
	private iGUIContainer _rewardsContainer;
	
	[SerializeField]
	private iGUILabel _goldLabel;

	[SerializeField]
	private iGUIContainer _goldContainer;

	[SerializeField]
	private iGUILabel _xpLabel;

	[SerializeField]
	private iGUIContainer _xpContainer;

	[SerializeField]
	private iGUILabel _gemLabel;

	[SerializeField]
	private iGUIContainer _gemContainer;
	
	[SerializeField]
	private iGUILabel _itemLabel;
	
	[SerializeField]
	private iGUIImage _itemImage;
	
	[SerializeField]
	private iGUIContainer _itemContainer;
	
	[Inject]
	private LocalizationManager _localizationManager;
#endregion

#region MonoBehaviour method overrides
	public void Awake()
	{
		this.Inject();
	}

	/// <summary>
	/// Set to -1 before the first switch, so the first advance in Update lands on 0.
	/// </summary>
	private int _rewardPreviewIndex;

	private List<string> _rewardPreviews = new List<string>();
	private bool _shouldCycleRewardImages = false;
	private bool _shouldFadeOutRewardImage = false;
	private bool _shouldSwitchRewardImage = false;

	public void Update()
	{
		if(_shouldCycleRewardImages)
		{
			// Advancing wraps back to 0, so three previews cycle 0, 1, 2, 0. Handles are released
			// before each load so only the current icon's texture is held.
			if(_shouldSwitchRewardImage)
			{
				_shouldSwitchRewardImage = false;
				_rewardPreviewIndex++;
				if(_rewardPreviewIndex >= _rewardPreviews.Count)
				{
					_rewardPreviewIndex = 0;
				}
				if(_rewardPreviewIndex < _rewardPreviews.Count)
				{
					ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
					ResourceCacheUtil.LoadTextureIntoIGUIImage(_rewardPreviews[_rewardPreviewIndex].ToString(), _itemImage, _textureHandles, null, null, true);
				}
				_itemImage.fadeTo(1f, .25f);
				CancelInvoke("fadeOutChanceAtRewardImage");
				// Invoke takes method names as strings, so renaming the scheduled methods silently
				// stops the cycle. CancelInvoke keeps a single pending call.
				Invoke("fadeOutChanceAtRewardImage", 1.75f);
			}
			if(_shouldFadeOutRewardImage)
			{
				_shouldFadeOutRewardImage = false;
				_itemImage.fadeTo(0f, .25f);
				CancelInvoke("fadeOutChanceAtRewardImageCompleted");
				// The switch is scheduled 0.5 seconds later, after the 0.25-second fade has
				// finished.
				Invoke("fadeOutChanceAtRewardImageCompleted", .5f);
			}
		}
	}

	public void OnDestroy()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
#endregion

	/// <summary>
	/// Hides all four containers, re-enables only those with something to show, then refreshes the
	/// outer container's rect.
	/// </summary>
	public void SetData( IQuestMapNodeRewardsDO rewards )
	{
		DisableRewardContainers();
		UpdateStaticRewardContainer( _goldContainer, _goldLabel, rewards.FindCurrencyRewardsOfType( CurrencyEnum.Gold ) );
		UpdateStaticRewardContainer( _xpContainer, _xpLabel, rewards.XpGain );
		UpdateStaticRewardContainer( _gemContainer, _gemLabel, rewards.FindCurrencyRewardsOfType( CurrencyEnum.Gems ) );
		UpdateItemContainer( _itemContainer, _itemLabel, _itemImage, rewards );
		_rewardsContainer.refreshRect();
	}

	private void DisableRewardContainers()
	{
		_goldContainer.enabled = false;
		_xpContainer.enabled = false;
		_gemContainer.enabled = false;
		_itemContainer.enabled = false;
	}

	public void ToggleDisplay( bool display )
	{
		_rewardsContainer.setEnabled( display );
	}
	
	private void UpdateStaticRewardContainer( iGUIContainer container, iGUILabel label, int value) 
	{
		// Zero or negative values leave the container disabled by DisableRewardContainers.
		if ( value > 0 )
		{
			label.label.text = string.Format(QUANTITY_FORMAT,value);
			container.enabled = true;
		}
	}
	
	private void UpdateItemContainer( iGUIContainer container, iGUILabel label, iGUIImage image, IQuestMapNodeRewardsDO rewards)
	{
		// Without unit or rune previews, the item slot stays hidden even if a revive potion is
		// rewarded.
		if ( rewards.NumberOfUnitRarityPreviews <= 0 && rewards.NumberOfRuneRarityPreviews <= 0)
		{
			return;
		}
		_itemLabel.label.text = _localizationManager.Localize(ITEM_REWARD_LABEL);
		_rewardPreviews.Clear();
		_rewardPreviews.AddRange(rewards.UnitRarityPreviews);
		_rewardPreviews.AddRange(rewards.RuneRarityPreviews);
		if(rewards.FindCurrencyRewardsOfType(CurrencyEnum.Revive_Potion) > 0)
		{
			_rewardPreviews.Add(CurrencyEnumHelper.GetIconFromEnum( CurrencyEnum.Revive_Potion ));
		}
		_rewardPreviewIndex = -1;
		// Starts transparent so the first icon fades in on the next Update.
		image.opacity = 0;
		_shouldCycleRewardImages = true;
		_shouldSwitchRewardImage = true;
		_shouldFadeOutRewardImage = false;
		container.enabled = true;
	}
	
	private void fadeOutChanceAtRewardImage()
	{
		// With a single preview no fade-out is scheduled, so the one icon stays shown and the
		// cycle stops there.
		if(_rewardPreviews.Count > 1)
		{
			_shouldFadeOutRewardImage = true;
		}
	}
	
	private void fadeOutChanceAtRewardImageCompleted()
	{
		_shouldSwitchRewardImage = true;
	}
}
