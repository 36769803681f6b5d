/*
 * Decides whether night lightmaps apply, and switches the day and night containers when they do.
 */
using UnityEngine;

public class EnvironmentTimeController : MonoBehaviour 
{
	[SerializeField]
	private GameObject _DayContainer;
	
	[SerializeField]
	private GameObject _NightContainer;
	
	[SerializeField]
	private Texture2D[] _Nightmaps;
	
	public Texture2D[] Nightmaps
	{
		get
		{
			return this._Nightmaps;
		}
	}
	
	/// <summary>
	/// Editor and debug builds read an override from LocalPrefs. Day forces false. Night forces
	/// true. Otherwise, night means local hours 18 through 6 inclusive, given night maps and both
	/// containers. Hour 6 counts as night, and hour 7 counts as day.
	/// </summary>
	public bool UseNightMaps()
	{
		int hour = System.DateTime.Now.Hour;
		DebugOptionsScreenView.DayTimeSetting timeSetting = DebugOptionsScreenView.DayTimeSetting.DontOverride;

		if(Application.isEditor || Debug.isDebugBuild)
		{
			timeSetting = (DebugOptionsScreenView.DayTimeSetting)Injector.Instance.Get<LocalPrefs>().GetSharedInt("DAY_TIME_SETTING", 0);
		}
		if(timeSetting == DebugOptionsScreenView.DayTimeSetting.Day)
		{
			return false;
		}
		else if(timeSetting == DebugOptionsScreenView.DayTimeSetting.Night || (this._Nightmaps.Length > 0 && (hour >= 18 || hour <= 6) && this._DayContainer != null && this._NightContainer != null))
		{
			this._DayContainer.SetActive(false);
			this._NightContainer.SetActive(true);
			
			return true;
		}
		
		return false;
		
	}
}
