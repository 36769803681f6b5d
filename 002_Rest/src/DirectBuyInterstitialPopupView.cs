/*
 * Shows a purchase offer interstitial whose data comes from the transition info and whose texture
 * is loaded from the resource cache before the popup appears. UIC_LoadUIResources starts the
 * texture request and holds back its own callback until the cache answers, whether with success or
 * with an error. The resulting handle is kept for the elements and released in UIC_Destroy.
 * Clicking the offer buys its pack when the link is the unit store, while closing first asks the
 * player to confirm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using iGUI;



using Object = UnityEngine.Object;

public class DirectBuyInterstitialPopupView : PopupView
{
    [Inject]
	private StorePurchaseHelper _storePurchaseHelper = default(StorePurchaseHelper);

	private static readonly string DIRECT_BUY_CANCEL_MESSAGE_TITLE_KEY = "DIRECT_BUY_CANCEL_MESSAGE_TITLE";
	private static readonly string DIRECT_BUY_CANCEL_MESSAGE_BODY_KEY = "DIRECT_BUY_CANCEL_MESSAGE_BODY";
	
	private ResourceHandle _textureHandle;
	
	private InterstitialMessageDO _currentInterstitial;
	
	private DirectBuyInterstitialPopupElements Elements
	{
		get { return (DirectBuyInterstitialPopupElements)_elements; }
	}
	
	private Waiter _loadUIResourcesWaiter = new Waiter ();
	
	public DirectBuyInterstitialPopupView ()
	{
	}
	
	public override bool UIC_Initialize (UIC_Callback callback)
	{
		SetPrefab("DirectBuyInterstitialPopupV");
		// Null when the item is missing or of another type; later steps read its TextureKey, Link
		// and PackID.
		_currentInterstitial = GetTransitionInfoItem("current-interstitial") as InterstitialMessageDO;
		return base.UIC_Initialize(callback);
	}
	
	private void DoneLoadingMapResources ()
	{
		_loadUIResourcesWaiter.Called(DoneLoadingMapResources);
	}
	
	/// <summary>
	/// Success and error both end here. On error the handle is null, so the elements get no texture
	/// handle and UIC_Destroy skips the release.
	/// </summary>
	private void ResourceCacheComplete(ResourceError error, ResourceHandle handle, List<object> extraPayload)
	{
		_textureHandle = handle;
		DoneLoadingMapResources();
	}
	
	public override bool UIC_LoadUIResources (UIC_Callback callback)
	{
		// The base step gets a null callback; this view reports completion itself once the texture
		// request finishes.
		if(!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		
		// The caller's callback runs from OnFinished of the wait on DoneLoadingMapResources, which
		// that method reports to the waiter when the cache request completes.
		_loadUIResourcesWaiter.Wait(DoneLoadingMapResources).OnFinished(() => {
			callback.Invoke(this, true);
		});
		
		this._resourceCache.GetResource(this._currentInterstitial.TextureKey, 
		                                (ResourceHandle handle, List<object> extraPayload) => {ResourceCacheComplete(null, handle, extraPayload);},
		                                null,
		                                (ResourceError error, List<object> extraPayload) => {ResourceCacheComplete(error, null, extraPayload);});
		return true;
	}
	
	public override void UIC_OnReadyToShow ()
	{
		Elements.SetupCallbacks(OnClose, OnInterstitialClick);
		Elements.SetupInterstitial(_currentInterstitial, _textureHandle);
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose(null);
	}
	
	private void OnClose(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();

		// Destroy happens only through OnCloseConfirmed, so declining leaves the popup open.
		this._messageManager.ShowConfirmMessage(this._localizationManager.Localize(DIRECT_BUY_CANCEL_MESSAGE_TITLE_KEY),
		                                        this._localizationManager.Localize(DIRECT_BUY_CANCEL_MESSAGE_BODY_KEY),
		                                        this.OnCloseConfirmed,
		                                        null,
		                                        "CONFIRM_DIALOG_YES",
		                                        "CONFIRM_DIALOG_NO",
		                                        false,
		                                        true);
	}

	private void OnCloseConfirmed()
	{
		Destroy();
	}
	
	private void OnInterstitialClick(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// Clicks on other link values do nothing.
		if(this._currentInterstitial.Link == InterstitialLink.UNIT_STORE)
		{
			this._storePurchaseHelper.Purchase(_currentInterstitial.PackID, PurchaseLocationEnum.DirectBuyInterstitialPopupView);

            // After starting the purchase, clears the loss offer id stored on the battle result.
            _domain.BattleResult.LossOfferInterstitialId = null;

			Destroy();
		}
	}
	
	public override bool UIC_Destroy (UIC_Callback callback)
	{
		// Null if loading failed or never finished.
		if(_textureHandle != null)
		{
			_textureHandle.Release();
		}
		
		return base.UIC_Destroy (callback);
	}

}
