using System;
using iGUI;

/// <summary>
/// The info mode of a hero screen: its info button turns it on and off. In it the tap-for-info hint
/// shows and a tapped hero's details open in the screen's details container, where the hero can
/// evolve; out of it, or after the details' close button, the details close.
/// </summary>
public class UnitInfoMode
{
	/// <summary>
	/// The pool the screen loads the details from.
	/// </summary>
	public const string UNIT_DETAILS_SMART = "UnitDetailsSmart";

	private readonly iGUILabel _tapForInfoLabel;
	private readonly iGUIContainer _detailsContainer;
	private readonly SmartObjectPool _detailsPool;
	private readonly Action _evolved;
	private UnitDetailsSmartElements _unitDetails;

	/// <summary>
	/// Whether a tapped hero's details open.
	/// </summary>
	public bool On { get; private set; }

	/// <summary>
	/// Wires the screen's elements and starts out of info mode; evolved runs once a hero of the
	/// details has evolved.
	/// </summary>
	public UnitInfoMode(iGUIButton infoButton, iGUIButton closeButton, iGUILabel tapForInfoLabel, iGUIContainer detailsContainer, SmartObjectPool detailsPool, Action evolved)
	{
		_tapForInfoLabel = tapForInfoLabel;
		_detailsContainer = detailsContainer;
		_detailsPool = detailsPool;
		_evolved = evolved;
		infoButton.clickUpCallback = caller => OnInfo(!On);
		closeButton.clickUpCallback = caller => OnInfo(false);
		tapForInfoLabel.label.text = LocalizationManager.Instance.Localize("TAP_FOR_INFO");
		Show(false);
	}

	public void ShowUnitDetails(UnitDO unit)
	{
		if (_unitDetails == null)
		{
			_unitDetails = SmartObjectUtil.PushListItemWithAllocatedElement<UnitDetailsSmartElements>(_detailsContainer, _detailsPool.GetElement());
			_unitDetails.Evolved = evolved => _evolved();
		}
		_unitDetails.ShowUnit(unit);
		_detailsContainer.setEnabled(true);
		_detailsContainer.refreshRect();
	}

	/// <summary>
	/// The details go back to their pool as the screen goes.
	/// </summary>
	public void Release()
	{
		if (_unitDetails != null)
		{
			_detailsPool.CleanElement(_unitDetails.gameObject);
		}
	}

	private void OnInfo(bool on)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		Show(on);
	}

	private void Show(bool on)
	{
		On = on;
		_tapForInfoLabel.setEnabled(on);
		_detailsContainer.setEnabled(false);
	}
}
