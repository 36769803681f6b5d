/*
 * Builds the language picker in three steps: UIC_LoadUIResources fetches the row prefab and
 * reports the view loaded through its callback, UIC_OnReadyToShow pushes one row per language, and
 * UIC_Destroy releases the prefab handle. A row's click hands its language to the localization
 * manager and then closes the popup.
 */
using System;
using iGUI;

/// <summary>
/// Lists the game's languages by their names; picking one loads its texts, keeps it as the player's
/// choice and closes the popup.
/// </summary>
public class SelectLanguagePopupView : PopupView
{
	private const string LANGUAGE_LIST_SMART = "ui.LanguageListSmart";
	private const string TITLE_LOC_KEY = "OPTIONS_LANGUAGE";

	private ResourceHandle _rowPrefab;

	private SelectLanguagePopupElements Elements
	{
		get { return (SelectLanguagePopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("SelectLanguagePopupV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// Readiness is reported only when the prefab arrives; the error path only logs.
		_rowPrefab = _resourceCache.GetResource(LANGUAGE_LIST_SMART, (handle, payload) => callback(this, true), null, (error, payload) =>
		{
			this.LogError("Could not load " + LANGUAGE_LIST_SMART + ": " + error);
		});
		return true;
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.TitleLabel.label.text = _localizationManager.Localize(TITLE_LOC_KEY);
		Elements.CloseButton.clickUpCallback = OnClose;
		// One row for each value of LanguageType, in the order Enum.GetValues yields them, with
		// the row's label localized from that language's key.
		foreach (LanguageType language in Enum.GetValues(typeof(LanguageType)))
		{
			LanguageListSmartElements row = SmartObjectUtil.PushListItemSilent<LanguageListSmartElements>(Elements.LanguageListBox, _rowPrefab.Get());
			row.ItemLabel.label.text = _localizationManager.Localize(LanguageUtil.GetLocKeyForLanguageType(language));
			// A per-row copy, so each click handler loads the language of its own row.
			LanguageType picked = language;
			row.SelectButton.clickUpCallback = caller => OnLanguageSelected(picked);
		}
		Elements.LanguageListBox.refreshRect();
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		if (_rowPrefab != null)
		{
			// Nulling the field after Release stops a later UIC_Destroy from releasing it twice.
			_rowPrefab.Release();
			_rowPrefab = null;
		}
		return base.UIC_Destroy(callback);
	}

	private void OnLanguageSelected(LanguageType language)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// The language is loaded before Destroy, so the popup closes only after the new texts are
		// requested.
		_localizationManager.LoadLanguage(language, true);
		Destroy();
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}
}
