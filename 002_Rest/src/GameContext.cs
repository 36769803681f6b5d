/*
 * Keeps session UI state in plain fields: a remembered fortify filter, two slotting-warning
 * toggles and a flag for whether the newsfeed-tapped telemetry was sent. Setters overwrite values
 * directly, and nothing here persists them.
 */
using System.Collections.Generic;

//Note: Do not add a constructor to this class or delete injector caching breaks and will fail to inject leading to null reference exceptions.
public class GameContext : ILoggable, IGameContext
{
	[Inject] private LocalPrefs _localPrefs;
	/// <summary>
	/// Null means no filter has been chosen yet; the first Get call fills it.
	/// </summary>
	private UnitCategories? _currentFortifyFilter = null;
	private bool _showWarningWhenSlottingFortifiedUnits = true;
	private bool _showWarningWhenSlottingGearedUnits = true;
	private bool _hasSentNewsfeedItemTappedTelemetry;

	/// <summary>
	/// The first call stores defaultValue. Later calls ignore their argument. Example: Get(A)
	/// returns A, then Get(B) still returns A until SetCurrentFortifyFilter changes it.
	/// </summary>
	public UnitCategories GetCurrentFortifyFilter(UnitCategories defaultValue)
	{
        if (_currentFortifyFilter == null)
        {
            _currentFortifyFilter = defaultValue;
        }
		// The field always holds a value by this point, so GetValueOrDefault returns it.
		return _currentFortifyFilter.GetValueOrDefault();
	}

	public void SetCurrentFortifyFilter(UnitCategories type)
	{
		_currentFortifyFilter = type;
	}


	public bool GetShouldShowWarningWhenSlottingFortifiedUnits()
	{
		return _showWarningWhenSlottingFortifiedUnits;
	}

	public void SetShouldShowWarningWhenSlottingFortifiedUnits(bool value)
	{
		_showWarningWhenSlottingFortifiedUnits = value;
	}

	public bool GetHasSentNewsfeedItemTappedTelemetry()
	{
		return _hasSentNewsfeedItemTappedTelemetry;
	}

	public void SetHasSentNewsfeedItemTappedTelemetry(bool value)
	{
		_hasSentNewsfeedItemTappedTelemetry = value;
	}

	public void SetShowWarningWhenSlottingGearedUnits(bool value)
	{
		_showWarningWhenSlottingGearedUnits = value;
	}

	public bool GetShowWarningWhenSlottingGearedUnits()
	{
		return _showWarningWhenSlottingGearedUnits;
	}
}
