/*
 * Holds the popup's UI element references and runs a repeating timer that calls a caller-supplied
 * callback at the configured interval. The timer only fires while updates are not suspended.
 * StartLocalRefresh stores the callback and starts the loop, and StopLocalRefresh ends it.
 * Suspension is one shared flag, set by SuspendUpdate or SuspendUpdatingForAwhile and cleared by
 * RestoreUpdate or the delayed restore coroutine.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using iGUI;

/// <summary>
/// Elements of the NewsFeed Popup, with its timed client-level refresh.
/// </summary>
public class NewsFeedPopupElements : Elements
{
	private const int RESTORE_DELAY_AFTER_DRAG_IN_SECONDS = 5;

	[HideInInspector]
	public iGUIRoot NewsFeedPopupV;
	[HideInInspector]
	public iGUIContainer NewsFeedPopupContainer;
	[HideInInspector]
	public iGUILabel TitleLabel;
	[HideInInspector]
	public iGUIButton CloseButton;
	[HideInInspector]
	public iGUIListBoxExposedBeforeDraw FeaturedNewsList;
	[HideInInspector]
	public iGUIButton ScrollFeaturedNewsLeftButton;
	[HideInInspector]
	public iGUIButton ScrollFeaturedNewsRightButton;
	[HideInInspector]
	public iGUIContainer NonFeaturedNews;
	[HideInInspector]
	public iGUIListBoxExposedBeforeDraw NewsList; 

	[Inject]
	private Config _config;

	/* For client-level refresh */
	private System.Action _updateCallback;
	private bool _updateIsSuspended;
	private int _localRefreshDurationSeconds;

	private void Awake()
	{
		_config = Injector.Instance.Get<Config>();
		// The interval is read once here, so later config changes do not affect a running loop.
		_localRefreshDurationSeconds = _config.GetNewsFeedClientRefreshIntervalSeconds();
	}

	#region ClientLevelRefresh

	public void StartLocalRefresh(System.Action updateCallback)
	{
		_updateCallback = updateCallback;
		_updateIsSuspended = false;
		// Started by name so StopLocalRefresh can stop it by the same name.
		StartCoroutine("LocalRefresh");
	}

	public void StopLocalRefresh() 
	{
		StopCoroutine("LocalRefresh");
	}

	public void SuspendUpdate() 
	{ 
		_updateIsSuspended = true;
	}

	public void RestoreUpdate() 
	{ 
		_updateIsSuspended = false;
	}

	private IEnumerator LocalRefresh()
	{
		while (true) {
			yield return new WaitForSeconds(_localRefreshDurationSeconds);
			// Suspension skips only this call. The timer keeps ticking, so a tick that falls
			// inside a suspension is dropped rather than delayed.
			if (_updateCallback != null && !_updateIsSuspended) {
				_updateCallback();
			}
		}
	}

	#endregion ClientLevelRefresh
	
	
	public void SuspendUpdatingForAwhile()
	{
		_updateIsSuspended = true;
		// Restarting the coroutine resets the wait, so repeated calls keep updates suspended until
		// five seconds after the last call.
		StopCoroutine("CoroutineRestoreUpdatingAfterAwhile");
		StartCoroutine("CoroutineRestoreUpdatingAfterAwhile");
	}
	
	private IEnumerator CoroutineRestoreUpdatingAfterAwhile()
	{
		yield return new WaitForSeconds(RESTORE_DELAY_AFTER_DRAG_IN_SECONDS);
		_updateIsSuspended = false;
	}
	
	
}
