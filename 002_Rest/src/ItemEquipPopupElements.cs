/*
 * Holds the rune equip popup's iGUI controls and animates one of them, the apply/cancel container.
 * Update reads ApplyCancelButtonContainerFadeDirection on each call, steps the container's opacity
 * toward 1 or 0, and sets the direction back to NONE once the end is reached. Callers start a fade
 * only by setting that field. OnActivationButtonsShown hears when the container is enabled at the
 * start of a fade in and when it is disabled at the end of a fade out. The other methods are
 * helpers for the owning view: they swap a slot between its empty and filled look, pulse the apply
 * button, show the activation message and pick an opponent rune image.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// The iGUI elements of the rune equip popup: the rune roster on the left, the squad's two rune
/// slots with the apply and cancel buttons on the right, the rune details panel, and the crafting
/// popups. The apply/cancel buttons fade in and out as ApplyCancelButtonContainerFadeDirection says.
/// </summary>
public class ItemEquipPopupElements : Elements
{
	/// <summary>
	/// Opacity change per second, scaled by Time.deltaTime so the speed does not depend on frame
	/// rate; a full fade from 0 to 1 takes 1/4 = 0.25 s, e.g. about 15 frames at 60 fps.
	/// </summary>
	private const float APPLY_CANCEL_FADE_SPEED = 4f;
	/// <summary>
	/// Angular speed of the pulse's sine in radians per second; one swell and shrink lasts 2π/6 ≈
	/// 1.05 s.
	/// </summary>
	private const float APPLY_PULSE_SPEED = 6f;
	/// <summary>
	/// Amplitude of the pulse, so the apply button's scale stays between 0.9 and 1.1.
	/// </summary>
	private const float APPLY_PULSE_SCALE = 0.1f;

	public SquadCollectionView SquadCollectionView;
	public SquadCollectionHighlightView SquadCollectionHighlightView;
	[HideInInspector] public GridLayout RunesScreen_Grid;

	#region Roster side
	[HideInInspector] public iGUIContainer RunesScreen_RosterSide;
	[HideInInspector] public iGUILabel RunesScreen_TitleLabel;
	[HideInInspector] public iGUILabel RunesScreen_InstructionsLabel;
	[HideInInspector] public iGUIScrollView RunesScreen_RunesRosterGridView;
	[HideInInspector] public iGUIButton PreviousPageButton;
	[HideInInspector] public iGUIButton NextPageButton;
	[HideInInspector] public iGUIButton RunesScreen_SortButton;
	[HideInInspector] public iGUIButton RunesScreen_StoreButton;
	[HideInInspector] public iGUIButton RunesScreen_ClosePopupButton;
	[HideInInspector] public iGUIContainer RunesScreen_ScreenModeButtonContainer;
	[HideInInspector] public iGUIButton RunesScreen_ActiveAssignModeButton;
	[HideInInspector] public iGUIButton RunesScreen_InactiveAssignModeButton;
	[HideInInspector] public iGUIButton RunesScreen_ActiveCraftModeButton;
	[HideInInspector] public iGUIButton RunesScreen_InactiveCraftModeButton;
	[HideInInspector] public iGUILabel RunesScreen_AssignModeButtonLabel;
	[HideInInspector] public iGUILabel RunesScreen_CraftModeButtonLabel;
	#endregion

	#region Activation side
	[HideInInspector] public iGUIContainer RunesScreen_ActivationSide;
	/// <summary>
	/// Fields ending in 1 belong to RuneSlot.SlotOne, and those ending in 2 belong to any other
	/// slot, as EnableRuneSlotDetails chooses them.
	/// </summary>
	[HideInInspector] public iGUIContainer RunesScreen_ActiveRuneDropLocation1;
	[HideInInspector] public iGUIContainer RunesScreen_ActiveRuneDropLocation2;
	[HideInInspector] public iGUILabel RunesScreen_AddARune1;
	[HideInInspector] public iGUILabel RunesScreen_AddARune2;
	[HideInInspector] public iGUILabel RunesScreen_ActiveRune1Power;
	[HideInInspector] public iGUILabel RunesScreen_ActiveRune2Power;
	[HideInInspector] public iGUIImage RunesScreen_ActiveRune1BuffType;
	[HideInInspector] public iGUIImage RunesScreen_ActiveRune2BuffType;
	[HideInInspector] public iGUILabel RunesScreen_ActiveRune1Duration;
	[HideInInspector] public iGUILabel RunesScreen_ActiveRune2Duration;
	[HideInInspector] public iGUIContainer RunesScreen_ApplyCancelButtonContainer;
	[HideInInspector] public iGUIButton RunesScreen_ApplyButton;
	[HideInInspector] public iGUIButton RunesScreen_CancelButton;
	[HideInInspector] public iGUIContainer RunesScreen_ActivatedRuneMessageContainer;
	[HideInInspector] public iGUIImage RunesScreen_ActivatedRuneMessageIcon;
	[HideInInspector] public iGUILabel RunesScreen_ActivatedRuneMessageLabel;
	[HideInInspector] public iGUIContainer OpponentRuneContainer;
	[HideInInspector] public iGUIImage OpponentRune1;
	[HideInInspector] public iGUIImage OpponentRune2;
	#endregion

	#region Rune details panel
	[HideInInspector] public iGUIContainer RuneDetailContainer;
	[HideInInspector] public iGUIImage CloseDetailsImage;
	[HideInInspector] public iGUILabel RuneTitleLabel;
	[HideInInspector] public iGUILabel RuneDescriptionLabel;
	[HideInInspector] public iGUILabel RuneRarityLabel;
	[HideInInspector] public iGUIImage RunesScreen_RuneImage;
	[HideInInspector] public iGUILabel DurationTitleLabel;
	[HideInInspector] public iGUILabel DurationLabel;
	[HideInInspector] public iGUILabel ExpirationTitleLabel;
	[HideInInspector] public iGUILabel ExpirationLabel;
	[HideInInspector] public iGUIImage BoostImage;
	[HideInInspector] public iGUILabel BoostTypeLabel;
	[HideInInspector] public iGUILabel BoostValueLabel;
	[HideInInspector] public iGUIImage RuneScreen_CommonHeader;
	[HideInInspector] public iGUIImage RuneScreen_UncommonHeader;
	[HideInInspector] public iGUIImage RuneScreen_RareHeader;
	[HideInInspector] public iGUIImage RuneScreen_EpicHeader;
	[HideInInspector] public iGUIImage RuneScreen_LegendaryHeader;
	[HideInInspector] public iGUIImage RuneScreen_MythicHeader;
	#endregion

	#region Crafting
	[HideInInspector] public iGUIContainer RunesScreen_CraftButtonContainer;
	[HideInInspector] public iGUIButton RunesScreen_CraftButton;
	[HideInInspector] public iGUILabel RunesScreen_CraftButton_Label;
	[HideInInspector] public iGUIButton RunesScreen_CraftMultipleButton;
	[HideInInspector] public iGUILabel RunesScreen_CraftMultipleButton_Label;
	[HideInInspector] public iGUIContainer RunesScreen_PopupContainer;
	[HideInInspector] public iGUIImage RunesScreen_PopupScrim;

	[HideInInspector] public iGUIContainer RunesScreen_CraftSingleContainer;
	[HideInInspector] public iGUIContainer RunesScreen_SingleConfirmationContainer;
	[HideInInspector] public iGUILabel RunesScreen_ConfirmationLabel;
	[HideInInspector] public iGUIButton RunesScreen_ConfirmationCraftButton;
	[HideInInspector] public iGUIButton RunesScreen_ConfirmationCancelButton;
	[HideInInspector] public iGUIContainer RunesScreen_SinglePostCraftContainer;
	[HideInInspector] public iGUILabel RunesScreen_CraftingCompleteLabel;
	[HideInInspector] public iGUIButton RunesScreen_ConfirmationOkButton;
	[HideInInspector] public iGUILabel RuneScreen_Confirmation_RuneTitleLabel;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_RuneDescriptionLabel;
	[HideInInspector] public iGUILabel RuneScreen_Confirmation_RuneRarityLabel;
	[HideInInspector] public iGUIImage RunesScreen_Confirmation_RuneImage;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_DurationTitleLabel;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_DurationLabel;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_ExpirationTitleLabel;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_ExpirationLabel;
	[HideInInspector] public iGUIImage RunesScreen_Confirmation_BoostImage;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_BoostTypeLabel;
	[HideInInspector] public iGUILabel RunesScreen_Confirmation_BoostValueLabel;
	[HideInInspector] public iGUIImage RuneScreen_Confirmation_CommonHeader;
	[HideInInspector] public iGUIImage RuneScreen_Confirmation_UncommonHeader;
	[HideInInspector] public iGUIImage RuneScreen_Confirmation_RareHeader;
	[HideInInspector] public iGUIImage RuneScreen_Confirmation_EpicHeader;
	[HideInInspector] public iGUIImage RuneScreen_Confirmation_LegendaryHeader;
	[HideInInspector] public iGUIImage RuneScreen_Confirmation_MythicHeader;

	[HideInInspector] public iGUIContainer RunesScreen_CraftMultipleContainer;
	[HideInInspector] public iGUIContainer RunesScreen_MultiplePreCraftContainer;
	[HideInInspector] public iGUILabel RunesScreen_CraftMultipleTitleLabel;
	[HideInInspector] public iGUIButton RunesScreen_CraftTypeButton;
	[HideInInspector] public iGUILabel RunesScreen_CraftTypeLabel;
	[HideInInspector] public iGUIButton RunesScreen_CraftRarityButton;
	[HideInInspector] public iGUILabel RunesScreen_CraftRarityLabel;
	[HideInInspector] public iGUIContainer RunesScreen_MultipleConfirmationContainer;
	[HideInInspector] public iGUILabel RunesScreen_CraftMultipleConfirmationTitleLabel;
	[HideInInspector] public iGUILabel RunesScreen_CraftMultipleConfirmationLabel;
	[HideInInspector] public iGUIButton RunesScreen_CraftMultipleConfirmButton;
	[HideInInspector] public iGUIButton RunesScreen_CraftMultipleCancelButton;
	[HideInInspector] public iGUIContainer RunesScreen_MultiplePostCraftContainer;
	[HideInInspector] public iGUILabel RunesScreen_PostCraftMultipleTitle;
	[HideInInspector] public iGUILabel RunesScreen_PostCraftMultipleRuneCountLabel;
	[HideInInspector] public iGUIButton RunesScreen_PostCraftMultipleButton;
	#endregion

	/// <summary>
	/// UP fades the apply/cancel buttons in, DOWN fades them out and hides them, NONE leaves them.
	/// </summary>
	[HideInInspector] public FadeDirection ApplyCancelButtonContainerFadeDirection;

	/// <summary>
	/// Told true once the apply/cancel buttons appear and false once they are hidden.
	/// </summary>
	public Action<bool> OnActivationButtonsShown;

	public bool IsInCloseableMode { get; set; }

	private void Update()
	{
		// NONE, and any value without a case, leaves the container untouched, so nothing changes
		// until a caller sets a direction.
		switch (ApplyCancelButtonContainerFadeDirection)
		{
			case FadeDirection.UP:
				// The container is enabled, and the callback told true, only when it was disabled.
				// A fade in that starts while the container is still enabled therefore raises no
				// callback, for example when a fade out is reversed before reaching 0.
				if (!RunesScreen_ApplyCancelButtonContainer.enabled)
				{
					RunesScreen_ApplyCancelButtonContainer.enabled = true;
					if (OnActivationButtonsShown != null)
					{
						OnActivationButtonsShown(true);
					}
				}
				// Min clamps the overshoot of the last step: from 0.9 with a deltaTime of 0.05 s
				// the sum is 1.1, which is stored as 1. A reversed fade resumes from the current
				// opacity rather than from 0.
				RunesScreen_ApplyCancelButtonContainer.opacity = Mathf.Min(1f, RunesScreen_ApplyCancelButtonContainer.opacity + APPLY_CANCEL_FADE_SPEED * Time.deltaTime);
				if (RunesScreen_ApplyCancelButtonContainer.opacity >= 1f)
				{
					// Resetting to NONE ends the fade; later calls leave the opacity alone until a
					// direction is set again.
					ApplyCancelButtonContainerFadeDirection = FadeDirection.NONE;
				}
				break;
			case FadeDirection.DOWN:
				// Max clamps at 0. While the opacity falls the container stays enabled, so the
				// fade out can be seen.
				RunesScreen_ApplyCancelButtonContainer.opacity = Mathf.Max(0f, RunesScreen_ApplyCancelButtonContainer.opacity - APPLY_CANCEL_FADE_SPEED * Time.deltaTime);
				if (RunesScreen_ApplyCancelButtonContainer.opacity <= 0f)
				{
					ApplyCancelButtonContainerFadeDirection = FadeDirection.NONE;
					// The container is disabled only once fully transparent, and the callback is
					// told false after that, so a listener sees it already hidden.
					RunesScreen_ApplyCancelButtonContainer.enabled = false;
					if (OnActivationButtonsShown != null)
					{
						OnActivationButtonsShown(false);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Lays the roster's rune icons out in the grid.
	/// </summary>
	public void UpdateRosterLayout()
	{
		// The grid is optional. Without one, the call does nothing.
		if (RunesScreen_Grid != null)
		{
			RunesScreen_Grid.UpdateLayout();
		}
	}

	/// <summary>
	/// Swells and shrinks the apply button; time is the seconds the pulse has run.
	/// </summary>
	public void PulseApplyButton(float time)
	{
		// Sin swings from -1 to 1, so the scale follows 1 + 0.1·sin(6·time). At time 0 the scale
		// is 1, and at time ≈ 0.26 s, where 6·time ≈ π/2, it peaks at 1.1. The caller owns the
		// clock and must pass a growing time for the button to move.
		RunesScreen_ApplyButton.setScale(1f + APPLY_PULSE_SCALE * Mathf.Sin(time * APPLY_PULSE_SPEED));
	}

	/// <summary>
	/// Shows a slot's rune value, buff and duration in place of its "add a rune" text, or the other
	/// way round.
	/// </summary>
	public void EnableRuneSlotDetails(RuneSlot slot, bool enabled)
	{
		// Any slot other than SlotOne, whatever its value, uses the second slot's controls. The
		// "add a rune" label is always set to the opposite of the three detail controls, so only
		// one look shows at a time.
		bool first = slot == RuneSlot.SlotOne;
		(first ? RunesScreen_AddARune1 : RunesScreen_AddARune2).setEnabled(!enabled);
		(first ? RunesScreen_ActiveRune1Power : RunesScreen_ActiveRune2Power).setEnabled(enabled);
		(first ? RunesScreen_ActiveRune1BuffType : RunesScreen_ActiveRune2BuffType).setEnabled(enabled);
		(first ? RunesScreen_ActiveRune1Duration : RunesScreen_ActiveRune2Duration).setEnabled(enabled);
	}

	/// <summary>
	/// Shows the message naming a rune that was just activated, with its buff icon.
	/// </summary>
	public void ShowActivatedRuneInfo(string message, string buffTypeIcon, List<ResourceHandle> textureHandles)
	{
		RunesScreen_ActivatedRuneMessageLabel.label.text = message;
		ResourceCacheUtil.LoadTextureIntoIGUIImage(buffTypeIcon, RunesScreen_ActivatedRuneMessageIcon, textureHandles);
		// The scale is set back to 1 before the container is enabled, so each message shows at
		// full size whatever scale it was left at.
		RunesScreen_ActivatedRuneMessageContainer.setScale(1f);
		RunesScreen_ActivatedRuneMessageContainer.enabled = true;
	}

	public iGUIImage GetOpponentRune(int index)
	{
		// Index 0 gives the first image. Any other index, negative or above 1 included, gives the
		// second.
		return index == 0 ? OpponentRune1 : OpponentRune2;
	}
}
