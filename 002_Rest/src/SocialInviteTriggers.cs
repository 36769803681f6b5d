/*
 * Decides whether the invite-friends popup may be shown, using three game-config values: an
 * enabled flag, a lifetime cap on showings and a minimum number of hours between showings.
 * Initialize reads those values for the current platform, and Configure builds the in-memory state
 * and loads the show count and last show time from LocalPrefs. IsValidToShowInviteCTA checks that
 * state, and OnInviteCTAShown records a showing and saves it at once. Reset saves and then drops
 * the state, after which every call reports it is unconfigured until Initialize runs again.
 */
using System;
using UnityEngine;

/// <summary>
/// Social invite triggers.
/// </summary>
public class SocialInviteTriggers : ILoggable, IInitializable, ILifecycleAware
{
	enum SocialPlatform
	{
		Facebook
	}

	/// <summary>
	/// Holds the config limits plus the show history. NumberOfTimesPopupHasBeenShown starts at 0
	/// and is filled in by LoadTriggerHistory.
	/// </summary>
	private class SocialPlatformConfiguration
	{
		public SocialPlatformConfiguration(int hoursBetweenShowings, int maxShowingCount, bool canShow)
		{
			MostRecentInterstitialPresented = null;
			HoursBetweenPopupShowings = hoursBetweenShowings;
			MaximumNumberOfTimesPopupWillShow = maxShowingCount;
			CanShow = canShow;
		}
		
		public DateTime? MostRecentInterstitialPresented { get; set; }
		public int NumberOfTimesPopupHasBeenShown { get; set; }
		public int HoursBetweenPopupShowings { get; set; }
		public int MaximumNumberOfTimesPopupWillShow { get; set; }
		public bool CanShow { get; set; }
	}

	/// <summary>
	/// Injected properties
	/// </summary>
	#pragma warning disable 0649
	[Inject]
	private LocalPrefs _localPrefs;
	[Inject]
	private Domain _domain;
	[Inject]
	private Config _gameDataConfig;
	[Inject]
	private Client _client;
	#pragma warning restore 0649

	/// <summary>
	/// private cached members
	/// </summary>
	private SocialPlatformConfiguration _config = null;

	public bool IsValidToShowInviteCTA
	{
	    get
		{
			// verify we have everything we need
			if (!IsConfigured())
			{
				this.LogError("Attempted to test for whether we can show the Social Invite Friends popup before we had it configured.");
				return false;
			}

			//is this allowed to show by our config?
			if (!_config.CanShow)
			{
				this.Log("Not showing Social Invite Friends popup because it is currently disabled");
				return false;
			}

			//Only show N times
			if (_config.NumberOfTimesPopupHasBeenShown >= _config.MaximumNumberOfTimesPopupWillShow)
			{
				this.Log("Not showing Social Invite Friends popup because it has been shown the maximum of " + _config.MaximumNumberOfTimesPopupWillShow + " times");
				return false;
			}

			if (_config.MostRecentInterstitialPresented != null)
			{
				// the user has seen this popup before... check if we're far enough away from the last time they saw it
				DateTime now = DateTime.Now;
				// Compares whole elapsed seconds against the required hours. With 24 hours the
				// requirement is 86,400 seconds, so a showing 20 hours ago (72,000 seconds) still
				// blocks. A null last showing skips this check.
				long elapsedTicks = now.Ticks - _config.MostRecentInterstitialPresented.Value.Ticks;
				long elapsedSeconds = elapsedTicks / TimeSpan.TicksPerSecond;
				long neededSeconds = ((long)_config.HoursBetweenPopupShowings) * 60 * 60;
				if (elapsedSeconds < neededSeconds)
				{
					this.Log("Not showing Social Invite Friends popup because we must wait for " + _config.HoursBetweenPopupShowings + " hours to elapse between showings.");
					return false;
				}
			}

			this.Log("We are able to present the Social Invite Friends popup!");
			return true;
		}
	}

	public void OnInviteCTAShown()
	{
		if (!IsConfigured())
		{
			this.LogError("Tried to mark the Social Invite CTA as Shown without it being configured.");
			return;
		}
		
		// note the time
		_config.MostRecentInterstitialPresented = new DateTime(DateTime.Now.Ticks);
		_config.NumberOfTimesPopupHasBeenShown++;
		this.Log("Social invite your friends popup presented at " + _config.MostRecentInterstitialPresented.Value.ToString());
		
		// save the trigger history persistently
		SaveTriggerHistory();
	}

	void Configure(int hoursBetweenShowings, int maxShowingCount, bool canShow)
	{
		_config = new SocialPlatformConfiguration(hoursBetweenShowings, maxShowingCount, canShow);
		
		LoadTriggerHistory();
	}
	
	bool IsConfigured()
	{
		// Needs the built config and the three injected services used later; _gameDataConfig is
		// only read in Initialize and is not checked here.
		return _config != null && _localPrefs != null && _domain != null && _client != null;
	}
	
	string GetLocalPrefsPrefix()
	{
        // Keys are scoped by platform and client external version, e.g.
        // "_SocialInviteTriggers_Facebook-" plus the version plus "-PopupPresentationCount". A new
        // external version therefore starts with a fresh count and no last showing.
        return LOCAL_PREFS_TRIGGER_PREFIX + GetCurrentPlatform().ToString() + "-" + _client.GetExternalVersion() + "-";
	}
	
	void SaveTriggerHistory()
	{
		// Returns silently when unconfigured, unlike LoadTriggerHistory, which logs an error.
		if (!IsConfigured())
		{
			return;
		}
		
		string prefsPrefix = GetLocalPrefsPrefix();
		
		// save the number of times the popup has been shown
		string numShowingsKey = prefsPrefix + POPUP_PRESENTATION_COUNT_KEY;
		_localPrefs.SetInt(numShowingsKey, _config.NumberOfTimesPopupHasBeenShown);
		
		// save the presentation if we've shown it at least once
		if (_config.MostRecentInterstitialPresented != null)
		{
			// The time key is written only after a first showing, so until then loading finds no
			// key and leaves the time null.
			string interstitialPresentedKey = prefsPrefix + MOST_RECENT_INTERSTITIAL_PRESENTED_KEY;
			_localPrefs.SetLong(interstitialPresentedKey, _config.MostRecentInterstitialPresented.Value.Ticks);
		}
		
		this.Log("Saved SocialInviteTrigger Trigger History");
		
		// write the history to disk
		_localPrefs.Save();
	}
	
	void LoadTriggerHistory()
	{
		if (!IsConfigured())
		{
			this.LogError("Can't load SocialInviteTrigger Trigger History because it is not configured.");
			return;
		}
		
		string prefsPrefix = GetLocalPrefsPrefix();

		// get the number or times the popup has been shown (default = 0)
		string numShowingsKey = prefsPrefix + POPUP_PRESENTATION_COUNT_KEY;
		_config.NumberOfTimesPopupHasBeenShown = _localPrefs.GetInt(numShowingsKey, 0);  
		
		// retrieve the last show time
		string interstitialPresentedKey = prefsPrefix + MOST_RECENT_INTERSTITIAL_PRESENTED_KEY; 
		// Without the key the time is reset to null, dropping any value left from an earlier
		// configuration.
		if (_localPrefs.HasKey(interstitialPresentedKey))
		{
			long presentedTimeTicks = _localPrefs.GetLong(interstitialPresentedKey, 0);
			_config.MostRecentInterstitialPresented = new DateTime(presentedTimeTicks);
			this.Log("Most recent invite friends interstitial was presented at " + _config.MostRecentInterstitialPresented.Value.ToString());
		}
		else
		{
			_config.MostRecentInterstitialPresented = null;
		}
	}

	SocialPlatform GetCurrentPlatform()
	{
		return SocialPlatform.Facebook;
	}

	public void Reset()
	{
		SaveTriggerHistory();
		// Saves before clearing so the count and last showing survive, and the next Initialize
		// reloads them.
		_config = null;
	}

#region IInitializable

	private const string LOCAL_PREFS_TRIGGER_PREFIX = "_SocialInviteTriggers_";
	private const string MOST_RECENT_INTERSTITIAL_PRESENTED_KEY = "MostRecentInterstitialPresented";
	private const string POPUP_PRESENTATION_COUNT_KEY = "PopupPresentationCount";

	public void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		var platform = this.GetCurrentPlatform();
		// GetCurrentPlatform returns Facebook, so the Facebook branch is the one taken.
		switch (platform)
		{
			case SocialPlatform.Facebook:
			// player is connected to Facebook, proceed
			Configure(_gameDataConfig.GetFacebookInviteYourFriendsInterstitialHoursBetweenPopups(),
				_gameDataConfig.GetFacebookInviteYourFriendsInterstitialMaxLifetimeNags(),
				_gameDataConfig.FacebookInviteYourFriendsInterstitialEnabled());
			break;
			
			default:
			this.LogError("Tried to Initialize SocialInviteTriggers with unrecognized platform: " + this.GetCurrentPlatform());
			break;
		}

		// finished initializing, if anyone is listening, inform them
		if (initializedCallback != null)
		{
			// The callback runs whether or not configuration succeeded.
			initializedCallback(this);
		}
	}
#endregion
}
