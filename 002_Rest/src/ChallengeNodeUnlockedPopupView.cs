/*
 * Popup announcing that a challenge node is unlocked, offering to try it now in a PVE battle or to
 * move on. UIC_Show decides whether the second button goes to the next map or just closes,
 * depending on whether MapStatuses still has an entry at CurrentMapStep. OnNextMap repeats that
 * check before entering the battle map state.
 */
using System;
using System.Collections;

using iGUI;


using UnityEngine;

public class ChallengeNodeUnlockedPopupView : PopupView
{

	public ChallengeNodeUnlockedPopupView ()
	{
	}
	
	private ChallengeNodeUnlockedPopupElements Elements
	{
		get { return (ChallengeNodeUnlockedPopupElements)_elements; }
	}
	
	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("ChallengeNodeUnlockedPopupV");
		return base.UIC_Initialize(callback);
	}
	
	public override void UIC_OnReadyToShow ()
	{
		base.UIC_OnReadyToShow();
		
		Elements.TryNowButton.clickUpCallback = OnTryNow;
		Elements.NextMapButton.clickUpCallback = OnNextMap;

		Elements.TryNowButton.label.text = LocalizationManager.Instance.Localize("CHALLENGEPOPUP_TRY_NOW_BUTTON");
		Elements.DiscoveredChallengeLabel.label.text = LocalizationManager.Instance.Localize("CHALLENGEPOPUP_TITLE_TEXT");
		Elements.ChallengeLabel.label.text = LocalizationManager.Instance.Localize("CHALLENGEPOPUP_DESC_TEXT");
	}
	
	public override bool UIC_Show (UIC_Callback callback)
	{
		// CurrentMapStep serves as an index into MapStatuses. With 3 maps, step 2 still has a next
		// map, while step 3 does not, so the button becomes Close. This overrides the callback set
		// in UIC_OnReadyToShow.
		if(_domain.PVEStatus.CurrentMapStep < _domain.PVEStatus.MapStatuses.Count)
		{
			Elements.NextMapButton.clickUpCallback = OnNextMap;
			Elements.NextMapButton.label.text = LocalizationManager.Instance.Localize("CHALLENGEPOPUP_NEXT_MAP_BUTTON");
		}
		else
		{
			Elements.NextMapButton.clickUpCallback = OnClose;
			Elements.NextMapButton.label.text = LocalizationManager.Instance.Localize("CHALLENGEPOPUP_CLOSE_BUTTON");
		}

		return base.UIC_Show (callback);
	}
	
	public override bool UIC_Hide(UIC_Callback callback)
	{
	    AudioPoolSystem.Instance.PlayPopupCloseSound();
	    return base.UIC_Hide(callback);
	}
	
	private void OnClose(iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
	    Destroy();
	}
	
	private void OnTryNow(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		
		Hashtable payload = new Hashtable();
		payload.Add("battleMode", BattleMode.PVE);
		
		// PVE battle mode travels in the payload to the matchmaking state.
		StateController.Instance.EnterState<BattleMatchmakingScreenState>(payload , BusyOverlay.BusyOverlayMode.rotatingTips , 0f , "CLICKCATCHER_WAIT");
		Hide();
	}
	
	private void OnNextMap(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();

		Hashtable payload = new Hashtable();
		
		if(_domain.PVEStatus.CurrentMapStep < _domain.PVEStatus.MapStatuses.Count)
		{
			payload.Add(BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, _domain.PVEStatus.MapStatuses[_domain.PVEStatus.CurrentMapStep].Id);
			// The next map opens at node step 1.
			payload.Add(BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, 1);
			
			StateController.Instance.EnterState<BattleMapScreenState>(payload , BusyOverlay.BusyOverlayMode.rotatingTips , 0f , "CLICKCATCHER_WAIT");
		}
		
		// Hides in both branches; when no map remains, no state change is requested.
		Hide();
	}
}
