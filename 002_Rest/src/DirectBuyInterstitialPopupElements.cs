/*
 * Fills the interstitial popup from a message object and the store catalogue, and wires its two
 * buttons to callbacks that the caller supplies.
 */
using System;
using UnityEngine;

public class DirectBuyInterstitialPopupElements : Elements 
{
	private static readonly string INTERSTITIAL_BUTTON_GO_KEY = "INTERSTITIAL_BUTTON_GO";

	[Inject] private LocalizationManager _lm;

	[SerializeField] private iGUI.iGUIButton _close;
	[SerializeField] private iGUI.iGUIButton _go;
	[SerializeField] private iGUI.iGUILabel _title;
	[SerializeField] private iGUI.iGUILabel _subtitle;
	[SerializeField] private iGUI.iGUILabel _message;
	[SerializeField] private iGUI.iGUIImage _texture;
	
	private void Awake()
	{
		// Fills _lm and _domain, both of which SetupInterstitial reads, so it must run before that
		// call.
		this.Inject();
	}
	
	public void SetupCallbacks(iGUI.iGUIEventCallback close, iGUI.iGUIEventCallback go)
	{
		_close.clickUpCallback = close;
		_go.clickUpCallback = go;
	}

	public void SetupInterstitial(InterstitialMessageDO interstitial, ResourceHandle handle)
	{
		StoreItemDO item;
		// If the pack is in the store, the button shows its price number, or for real-money offers
		// a localized cost. The cost comes from CostKey, or else from the item id with dashes
		// turned into underscores plus "_cost", so "a-b" becomes a_b_cost. An unknown pack gets
		// the generic go text.
		_go.label.text = _domain.Store.StoreItems.TryGetValue(interstitial.PackID, out item) ?
			(item.Offer.CurrencyType != (int)CurrencyEnum.Real_World_Currency ? 
				item.Offer.Price.ToString() : _lm.Localize(!String.IsNullOrEmpty(item.Offer.CostKey) ? item.Offer.CostKey : item.Id.Replace("-", "_") + "_cost")) : 
			_lm.Localize(INTERSTITIAL_BUTTON_GO_KEY);

		// Text that is already localized takes priority over its localization key.
		_title.label.text = !String.IsNullOrEmpty(interstitial.LocalizedTitle) ? interstitial.LocalizedTitle : _lm.Localize(interstitial.TitleKey);
		_subtitle.label.text = !String.IsNullOrEmpty(interstitial.LocalizedSubtitle) ? interstitial.LocalizedSubtitle : _lm.Localize(interstitial.SubtitleKey);
		// The message is used as a format string only when there is data to insert.
		_message.label.text = interstitial.Data.Count > 0 ? 
			String.Format(_lm.Localize(interstitial.MessageKey), interstitial.Data.ToArray()) : _lm.Localize(interstitial.MessageKey);

		// Without a handle the texture keeps whatever image it already had.
		if (handle != null)
		{
			_texture.image = (Texture2D)handle.Get();
		}
	}
}
