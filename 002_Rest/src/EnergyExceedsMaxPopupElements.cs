/*
 * Sets up a full-screen notice about the energy maximum. The background image takes the click
 * callback, and the title, message and tap prompt are localized from three fixed keys.
 */
using UnityEngine;

public class EnergyExceedsMaxPopupElements : Elements 
{
	private static readonly string REFRESH_ENERGY_MAX_CTA_TITLE_KEY = "REFRESH_ENERGY_MAX_CTA_TITLE";
	private static readonly string REFRESH_ENERGY_MAX_CTA_MESSAGE_KEY = "REFRESH_ENERGY_MAX_CTA_MESSAGE";
	private static readonly string TAP_TO_CONTINUE_KEY = "TAP_TO_CONTINUE";

	[SerializeField] private iGUI.iGUIImage _bg;
	[SerializeField] private iGUI.iGUILabel _title;
	[SerializeField] private iGUI.iGUILabel _message;
	[SerializeField] private iGUI.iGUILabel _tapToContinue;

	[Inject] private LocalizationManager _lm;

	private void Awake()
	{
		this.Inject();
	}
	

	/// <summary>
	/// Setup relies on _lm, which Awake injects, and it overwrites the background's click callback
	/// each time it is called.
	/// </summary>
	public void Setup(iGUI.iGUIEventCallback bgClick)
	{
		_bg.consumeClicks = true;
		_bg.clickCallback = bgClick;
		_title.label.text = _lm.Localize(REFRESH_ENERGY_MAX_CTA_TITLE_KEY);
		_message.label.text = _lm.Localize(REFRESH_ENERGY_MAX_CTA_MESSAGE_KEY);
		_tapToContinue.label.text = _lm.Localize(TAP_TO_CONTINUE_KEY);
	}
}
