/*
 * Builds the country picker in three steps: UIC_LoadUIResources fetches the row prefab and reports
 * the view loaded through its callback, UIC_OnReadyToShow pushes one row per country from that
 * prefab, and UIC_Destroy releases the prefab handle. Each row's button carries its own region
 * code, which goes to the geolocation helper before the popup destroys itself.
 */
using System.Collections.Generic;
using System.Globalization;
using iGUI;

/// <summary>
/// Lists the countries the device knows, by name; picking one keeps its two-letter code as the
/// player's country and closes the popup.
/// </summary>
public class SelectCountryPopupView : PopupView
{
	private const string COUNTRY_LIST_SMART = "ui.CountryListSmart";
	private const string TITLE_LOC_KEY = "OPTIONS_COUNTRY";

	[Inject]
	private GeolocationHelper _geolocationHelper;

	private ResourceHandle _rowPrefab;

	private SelectCountryPopupElements Elements
	{
		get { return (SelectCountryPopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("SelectCountryPopupV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// The view is reported loaded only when the row prefab arrives; the error path only logs
		// and does not call callback.
		_rowPrefab = _resourceCache.GetResource(COUNTRY_LIST_SMART, (handle, payload) => callback(this, true), null, (error, payload) =>
		{
			this.LogError("Could not load " + COUNTRY_LIST_SMART + ": " + error);
		});
		return true;
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.TitleLabel.label.text = _localizationManager.Localize(TITLE_LOC_KEY);
		Elements.CloseButton.clickUpCallback = OnClose;
		// Rows come in the order Countries() returns, sorted by display name.
		foreach (RegionInfo country in Countries())
		{
			CountryListSmartElements row = SmartObjectUtil.PushListItemSilent<CountryListSmartElements>(Elements.CountryListBox, _rowPrefab.Get());
			row.CountryLabel.label.text = country.DisplayName;
			// Copied into a local so each row's click handler keeps the code of its own country.
			string code = country.TwoLetterISORegionName;
			row.CountryButton.clickUpCallback = caller => OnCountrySelected(code);
		}
		// The list box's rect is refreshed once, after every row is in.
		Elements.CountryListBox.refreshRect();
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Clearing the field after Release keeps a second UIC_Destroy from releasing the handle
		// again.
		if (_rowPrefab != null)
		{
			_rowPrefab.Release();
			_rowPrefab = null;
		}
		return base.UIC_Destroy(callback);
	}

	/// <summary>
	/// Each country once, by name.
	/// </summary>
	private static List<RegionInfo> Countries()
	{
		// Keyed by display name, so cultures of one region, such as en-US and es-US, collapse into
		// a single entry for the US (the last one wins), and Values come out in the dictionary's
		// key order.
		SortedDictionary<string, RegionInfo> countries = new SortedDictionary<string, RegionInfo>();
		foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
		{
			RegionInfo region = new RegionInfo(culture.Name);
			// Only regions whose code has exactly two letters are listed.
			if (region.TwoLetterISORegionName.Length == 2)
			{
				countries[region.DisplayName] = region;
			}
		}
		return new List<RegionInfo>(countries.Values);
	}

	private void OnCountrySelected(string countryCode)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		_geolocationHelper.SetCountryCode(countryCode);
		Destroy();
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}
}
