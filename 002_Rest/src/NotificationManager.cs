/*
 * Schedules local push notifications when the app pauses or exits, and handles the ones that
 * opened the app when it starts or resumes. Initialize reads thresholds from config and the
 * player's opt-in from shared prefs, subscribes to exit, processes received notes, and only then
 * sets _initialized, which gates the pause handler. QueueNotifications clears every pending note,
 * builds a list from energy, stamina, missions, events, Nexus events and lapsed-player days, sorts
 * it by fire date and hands it to the plugin. ProcessAndClearReceivedNotifications reads the
 * reasons of delivered notes and, for unclaimed missions or events, takes the player to the
 * matching screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NotificationManager : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
    /// <summary>
    /// Reason strings tag each queued note; ProcessAndClearReceivedNotifications later reads them
    /// back from the plugin to decide where to navigate.
    /// </summary>
    private const string REASON_ENERGY_OR_STAMINA_FULL = "REASON_ENERGY_OR_STAMINA_FULL";
    private const string REASON_INACTIVE_INVITE = "REASON_INACTIVE_INVITE";
    private const string REASON_RUNE_EXPIRATION = "REASON_RUNE_EXPIRATION";
    private const string REASON_UNCLAIMED_MISSIONS_OR_EVENTS = "REASON_UNCLAIMED_MISSIONS_OR_EVENTS";
    private const string REASON_NEXUS_EVENT_EXPIRING = "REASON_NEXUS_EVENT_EXPIRING";

    /// <summary>
    /// Localization keys: TEXT is the title and CTA the message, and the OR variants are used as
    /// the stacked title and message when notes are grouped.
    /// </summary>
    private const string LOCAL_NOTIFICATION_ENERGY_REFRESHED_TEXT = "LOCAL_NOTIFICATION_ENERGY_REFRESHED_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_ENERGY_REFRESHED_CTA = "LOCAL_NOTIFICATION_ENERGY_REFRESHED_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_STAMINA_REFRESHED_TEXT = "LOCAL_NOTIFICATION_STAMINA_REFRESHED_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_STAMINA_REFRESHED_CTA = "LOCAL_NOTIFICATION_STAMINA_REFRESHED_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_TEXT = "LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_CTA = "LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_RUNE_EXPIRATION_TEXT = "LOCAL_NOTIFICATION_RUNE_EXPIRATION_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_RUNE_EXPIRATION_CTA = "LOCAL_NOTIFICATION_RUNE_EXPIRATION_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_UNCLAIMED_MISSION_TEXT = "LOCAL_NOTIFICATION_UNCLAIMED_MISSION_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_UNCLAIMED_MISSION_CTA = "LOCAL_NOTIFICATION_UNCLAIMED_MISSION_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_UNCLAIMED_EVENT_TEXT = "LOCAL_NOTIFICATION_UNCLAIMED_EVENT_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_UNCLAIMED_EVENT_CTA = "LOCAL_NOTIFICATION_UNCLAIMED_EVENT_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_TEXT = "LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_CTA = "LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_NOTE_CTA";
    private const string LOCAL_NOTIFICATION_NEXUS_EVENT_EXPIRING_TEXT = "LOCAL_NOTIFICATION_NEXUS_EVENT_EXPIRING_TEXT";
    private const string LOCAL_NOTIFICATION_NEXUS_EVENT_EXPIRING_CTA = "LOCAL_NOTIFICATION_NEXUS_EVENT_EXPIRING_CTA";
    /// <summary>
    /// The {0} is filled with the index into _lapsedPlayerThresholdDays, so the first threshold
    /// uses the key with 0, the second with 1, and so on.
    /// </summary>
    private const string LOCAL_NOTIFICATION_LAPSED_PLAYER_TEXT = "LOCAL_NOTIFICATION_LAPSED_PLAYER_{0}_NOTE_TEXT";
    private const string LOCAL_NOTIFICATION_LAPSED_PLAYER_CTA = "LOCAL_NOTIFICATION_LAPSED_PLAYER_{0}_NOTE_CTA";

	[Inject] private StateController _stateController;
	[Inject] private LifecycleController _lifecycleController;
    [Inject] private Domain _domain;
    [Inject] private Config _config;
    [Inject] private LocalizationManager _localizationManager;
    [Inject] private ILocalNotificationPlugin _localNotificationPlugin;
    [Inject] private StaminaUpdater _staminaUpdater;
    [Inject] private EnergyUpdater _energyUpdater;
    [Inject] private LocalPrefs _localPrefs;

    /// <summary>
    /// Set by MarkDebugNotification and consumed by the next QueueNotifications, which queues one
    /// test note and clears the flag.
    /// </summary>
    private bool _sendDebugNotification = false;
    /// <summary>
    /// Minimum seconds until energy or stamina is full before a refill note is queued; read from
    /// config in Initialize.
    /// </summary>
    private int _enqueueThresholdTime = 0;
    /// <summary>
    /// Parsed from a comma-separated config string, for example "3,7,14" gives three lapsed-player
    /// notes, at 3, 7 and 14 days from queue time.
    /// </summary>
    private int[] _lapsedPlayerThresholdDays;
    /// <summary>
    /// Stays false until Initialize completes; HandleApplicationStateChange does nothing before
    /// that.
    /// </summary>
    private bool _initialized = false;
    
    /// <summary>
    /// Read from config in Initialize; no method shown here uses it.
    /// </summary>
    private int _runeOffsetTime = 0; 
    
    public void Initialize(InstanceInitializedCallback initializedCallback = null)
    { 
        this.Log("Initialize()");
        
        _lifecycleController.SubscribeOnExit(HandleOnExit);
        
        _enqueueThresholdTime = _config.GetClientLocalPushNotesEnqueueThresholdTime();
        _runeOffsetTime = _config.GetClientLocalPushNotesRuneOffsetTime();
        // Any exception while splitting or converting, such as a null string or a non-numeric
        // entry, leaves an empty array, so no lapsed-player notes are queued.
        try
        {
            String numbersString = _config.GetClientLocalPushNotesLapsedPlayerThresholdDays();
            _lapsedPlayerThresholdDays = Array.ConvertAll(numbersString.Split(','), new Converter<string, int>(Convert.ToInt32));
        }
        catch 
        {
            _lapsedPlayerThresholdDays = new int[0];
        }

        _localNotificationsEnabled = _localPrefs.GetSharedBool(LOCAL_NOTIFICATIONS_KEY, true);

        // Handles a note that launched the app, before _initialized lets pause events through.
        ProcessAndClearReceivedNotifications();

        _initialized = true;
        if (initializedCallback != null) {
            initializedCallback(this);
        }
    }
    
    public void Reset()
    {
        // Unsubscribing keeps a later app exit from queuing notes through this instance.
        _lifecycleController.UnsubscribeOnExit(HandleOnExit);
        
        this.DestroyAll();
    }

	/// <summary>
	/// Unity message sent on pause and resume; it can arrive before Initialize has run, hence the
	/// guard in HandleApplicationStateChange.
	/// </summary>
	void OnApplicationPause(bool paused)
    {
        HandleApplicationStateChange(paused);
	}
    
    private void HandleApplicationStateChange(bool paused)
    {
        if (!_initialized) 
        {
            return;
        }
        
        // Pausing schedules notes for while the player is away; resuming handles any note that was
        // delivered.
        if (paused) QueueNotifications();
        else ProcessAndClearReceivedNotifications();
    }

    private void HandleOnExit()
    {
        QueueNotifications();
    }

    /// <summary>
    /// Only debug builds set the flag; QueueNotifications checks the build type again before
    /// queuing the test note.
    /// </summary>
    public void MarkDebugNotification()
    {
        if (Debug.isDebugBuild) 
        {
            _sendDebugNotification = true;
        }
    }

    private void QueueNotifications()
    {
        List<Notification> notifications = new List<Notification>();

        if(_localNotificationPlugin == null)
        {
            this.LogWarning("Local notifications plugin is unavailable, so notifications cannot be queued.");
            return;
        }
        // Every pending note is cleared before the enabled checks, so when notes are disabled by
        // config or by the player nothing stays scheduled.
        _localNotificationPlugin.ClearAllNotifications();

        if (!_config.GetClientLocalPushNotesEnabled()) 
        {
            this.Log("Not queuing notification because they have been disabled.");
            return;
        }

        if (!_localNotificationsEnabled) 
        {
            this.Log("Not queuing notification because they have been disabled by the player.");
            return;
        }

        // Energy, stamina, mission, event and Nexus notes need a logged-in player; lapsed-player
        // notes below are queued in either case.
        if (_domain.Authentication.IsLoggedIn())
        {
            // Get the number of seconds until Energy is full.
            float energyRemainingSeconds = _energyUpdater.SecondsUntilFull();

            // If the Energy refreshing time exceeds our threshold to throw a note out,
            // Add that notification to the queue.
            if (energyRemainingSeconds >= _enqueueThresholdTime)
            {
                // Example: a threshold of 600 and 1200 seconds until full gives a note 20 minutes
                // from now; 300 seconds gives none.
                notifications.Add(new Notification
                {
                    FireDate = DateTime.Now.AddSeconds(energyRemainingSeconds),
                    Reason = REASON_ENERGY_OR_STAMINA_FULL,
                    Title = _localizationManager.Localize(LOCAL_NOTIFICATION_ENERGY_REFRESHED_TEXT),
                    Message = _localizationManager.Localize(LOCAL_NOTIFICATION_ENERGY_REFRESHED_CTA),
                    StackedTitle = _localizationManager.Localize(LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_TEXT),
                    StackedMessage = _localizationManager.Localize(LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_CTA)
                });
            }

            // Same for Stamina.
            float staminaRemainingSeconds = _staminaUpdater.SecondsUntilFull();
            if (staminaRemainingSeconds >= _enqueueThresholdTime)
            {
                notifications.Add(new Notification
                {
                    FireDate = DateTime.Now.AddSeconds(staminaRemainingSeconds),
                    Reason = REASON_ENERGY_OR_STAMINA_FULL,
                    Title = _localizationManager.Localize(LOCAL_NOTIFICATION_STAMINA_REFRESHED_TEXT),
                    Message = _localizationManager.Localize(LOCAL_NOTIFICATION_STAMINA_REFRESHED_CTA),
                    StackedTitle = _localizationManager.Localize(LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_TEXT),
                    StackedMessage = _localizationManager.Localize(LOCAL_NOTIFICATION_ENERGY_OR_STAMINA_REFRESHED_CTA)
                });
            }
    
            // Daily note if missions or events (when participating or ranked
            // in an active event) are unclaimed.
            List<MissionDO> unclaimedMissions = _domain.MissionStatus.GetUnclaimedMissions(true);
            // The badge shows how many missions are unclaimed; the fire time is a fixed config
            // offset from now.
            if (unclaimedMissions != null && unclaimedMissions.Count > 0)
            {
                notifications.Add(new Notification
                {
                    FireDate = DateTime.Now.AddSeconds(_config.GetClientLocalPushNotesUnclaimedMissionsTimeSecs()),
                    Reason = REASON_UNCLAIMED_MISSIONS_OR_EVENTS,
                    Title = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_MISSION_TEXT),
                    Message = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_MISSION_CTA),
                    StackedTitle = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_TEXT),
                    StackedMessage = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_CTA),
                    BadgeNumber = unclaimedMissions.Count
                });
            }

            List<GameEventDO> unclaimedEvents = _domain.GameEvents.GetUnclaimedEvents(true);
            GameEventDO activeEvent = _domain.GameEvents.CurrentActiveEvent;
            // The default DateTime serves as a 'no event note' marker, checked before adding the
            // note below.
            DateTime targetEventTime = new DateTime();
            int unclaimedCount = 1;
            // A ranked player in the active event takes precedence: the note fires at the event's
            // end, in local time, with the default badge of 1, even when other unclaimed events
            // exist.
            if (_config.GetClientLocalPushNotesUnclaimedEventsEndEnabled() && activeEvent != null && activeEvent.PlayerIsRanked)
            {
                // Send a reminder when the active event ends with a note about claiming event rewards.
                targetEventTime = TimeUtil.UnixToDateTime(activeEvent.EndTime).ToLocalTime();
            }
            else if (_config.GetClientLocalPushNotesUnclaimedEventsAnyEnabled() &&
                     unclaimedEvents != null && unclaimedEvents.Count > 0)
            {
                // Or, send a reminder some amount of time after an event ends regarding a simple unclaimed event.
                targetEventTime = DateTime.Now.AddSeconds(_config.GetClientLocalPushNotesUnclaimedEventsTimeSecs());
                // Only the later-offset branch shows the number of unclaimed events on the badge.
                unclaimedCount = unclaimedEvents.Count;
            }
            if(targetEventTime != new DateTime()) {
                notifications.Add(new Notification{
                    FireDate = targetEventTime,
                    Reason = REASON_UNCLAIMED_MISSIONS_OR_EVENTS,
                    Title = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_EVENT_TEXT),
                    Message = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_EVENT_CTA),
                    StackedTitle = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_TEXT),
                    StackedMessage = _localizationManager.Localize(LOCAL_NOTIFICATION_UNCLAIMED_MISSION_OR_EVENT_CTA),
                    BadgeNumber = unclaimedCount
                });
            }

           // Nexus notes are added to the same list so they are sorted together with the rest.
           ScheduleExpiringNexusEventNotifications(notifications);
        }

        // Lapsed-player notes are timed in whole days from the moment the app pauses or exits, as
        // every queue run clears and re-adds them.
        for (int daysIndex = 0; daysIndex < _lapsedPlayerThresholdDays.Length; daysIndex++)
        {
            string title = _localizationManager.Localize(string.Format(LOCAL_NOTIFICATION_LAPSED_PLAYER_TEXT, daysIndex));
            string text = _localizationManager.Localize(string.Format(LOCAL_NOTIFICATION_LAPSED_PLAYER_CTA, daysIndex));

            notifications.Add(new Notification
            {
                FireDate = DateTime.Now.AddDays(_lapsedPlayerThresholdDays[daysIndex]),
                Reason = REASON_INACTIVE_INVITE,
                Title = title,
                Message = text,
                StackedTitle = title,
                StackedMessage = text
            });
        }
        
        // Sorting by fire date hands the plugin the notes in chronological order, whatever order
        // they were built in.
        notifications.Sort((x,y) => x.FireDate.CompareTo(y.FireDate));
        notifications.ForEach(delegate(Notification notification) {
            _localNotificationPlugin.QueueNotification(notification);
        });

        // The flag is cleared even if the build check below fails, so a test note is queued at
        // most once per mark.
        if (_sendDebugNotification)
        {
            _sendDebugNotification = false;
            if (Debug.isDebugBuild)
            {
                _localNotificationPlugin.QueueNotification(new Notification
                {
                    FireDate = DateTime.Now.AddMinutes(1),
                    Reason = "EDITOR_CONSOLE_REASON",
                    Title = "Your notification has arrived.",
                    Message = "Do something about it.",
                    BadgeNumber = 42,
                });
            }
        }
    }

    /// <summary>
    /// Runs on Initialize and on every resume; the reasons are read before the plugin's notes are
    /// cleared, so they are handled once.
    /// </summary>
    private void ProcessAndClearReceivedNotifications()
    {
        if(_localNotificationPlugin == null)
        {
            this.LogWarning("Local notifications plugin is unavailable, so notifications cannot be queued.");
            return;
        }
        List<String> receivedReasons = _localNotificationPlugin.GetReceivedNotificationReasons();
        this.Log(string.Format("Received {0} notification(s): [{1}]", receivedReasons.Count, String.Join(", ", receivedReasons.ToArray())));
        
        _localNotificationPlugin.ClearAllNotifications();

        if (receivedReasons.Contains(REASON_UNCLAIMED_MISSIONS_OR_EVENTS))
        {
            this.Log("Entering app via the unclaimed missions or events note -- go to the corresponding screen");

            // If any missions are unclaimed the player goes to missions, otherwise to the PVP
            // event, which is what the events note refers to.
            bool encouragingPlayerToClaimMissions = _domain.MissionStatus.GetUnclaimedMissions(true).Count > 0;
            
            // Already on the main screen, the view is driven directly; otherwise the main screen
            // state is entered with a popup hint.
            if (_stateController.IsStateActive(typeof(MainScreenState)))
            {
                MainScreenView mainScreenView = UIC.GetView<MainScreenView>(true, false);
                if (mainScreenView != null) 
                {
                    if (encouragingPlayerToClaimMissions)
                    {
                        mainScreenView.GoToMissions();
                    }
                    else 
                    {
                        mainScreenView.GoToPVPEvent();
                    }
                }
            }
            else 
            {
                IView topMostView = UIC.TopMostView(ViewType.PopupMsgOrScreen, true);
                // Navigation happens only when the topmost popup or screen allows the home button,
                // so flows that block leaving are not interrupted.
                if (topMostView != null && topMostView.GU_TopUIHomeButtonEnabled())
                {                            
                    // Enter MainScreen to show missions or the event popup
                    _stateController.EnterState<MainScreenState>(
                        new Hashtable
                        {
                            {
                                "initMainScreenPopup",
                                (encouragingPlayerToClaimMissions ? "GO_TO_MISSIONS" : "PVPEventInfoPopupView")
                            }
                        },
                        BusyOverlay.BusyOverlayMode.disabled,
                        0f,
                        "CLICKCATCHER_WAIT"
                    );
                }
            }
        }
    }

    /// <summary>
    /// Adds at most one expiring-Nexus-event note, for the first committed event, in end-time
    /// order, that qualifies.
    /// </summary>
    private void ScheduleExpiringNexusEventNotifications(List<Notification> notificationsToSort)
    {
        if (_domain.NexusMapEventCollection.IsCommittedToAnything()) 
        {
            int warningCutoff = _config.GetNexusEventParticipationWarningCutoff();
            int warningThreshold = _config.GetNexusEventWarningThreshold();
            // Whole hours shown in the note text, rounded up: a threshold of 5400 seconds gives
            // 1.5, shown as 2.
            int warningThresholdHours = Mathf.CeilToInt(warningThreshold / 3600f);

            // Server-adjusted time is used for comparing against event end times, which are Unix
            // times from the server.
            DateTime serverCurrentTimeDateObject = TimeUtil.UnixToDateTime(_domain.DeviceInfo.ServerAdjustedCurrentTime);

            List<NexusMapEventDO> expiringEvents = _domain.NexusMapEventCollection.GetCommittedNexusEventsSortedByEndTime();
            foreach (NexusMapEventDO ev in expiringEvents)
            {
                DateTime endTimeDateObject = TimeUtil.UnixToDateTime(ev.EndTime);
                DateTime participationCutoffTime = endTimeDateObject.AddSeconds(-warningCutoff);

                // True while server time is before end time minus the participation cutoff, for
                // example before 22:00 for an event ending at 23:00 with a 3600-second cutoff.
                bool isStillOpenToParticipation = DateTime.Compare(serverCurrentTimeDateObject, participationCutoffTime) < 0;
                bool playerHasInvestedInEvent = PlayerHasInvestedInEvent(ev);

                // Only send a note if the player is still able to participate or
                // is already invested in the event.
                if (playerHasInvestedInEvent || isStillOpenToParticipation)
                {
                    bool shouldSendNoteNow = DateTime.Compare(serverCurrentTimeDateObject,
                                                                endTimeDateObject.AddSeconds(-warningThreshold)) > 0;
                    bool noteAlreadySent = ev.LocalNoteHasBeenGeneratedOnThisDevice;
                    
                    // A note is built while the warning window has not yet opened, or once it has
                    // opened if this device has not yet made one for the event.
                    if (!shouldSendNoteNow || !noteAlreadySent)
                    {
                        TimeSpan fireDateDiffTimespan = endTimeDateObject.AddSeconds(-warningThreshold).Subtract(serverCurrentTimeDateObject);
                        // The gap is measured on the server clock and added to the device clock
                        // below, so device clock skew does not shift the fire time. Example: end
                        // 18:00 server time, threshold 7200, server now 12:00 gives 14400 seconds,
                        // four hours from device now.
                        int fireDateDiff = Mathf.FloorToInt((float)fireDateDiffTimespan.TotalSeconds);
                        string eventName = _localizationManager.Localize(ev.TitleLocKey);

                        notificationsToSort.Add(new Notification
                        {
                            FireDate = DateTime.Now.AddSeconds(fireDateDiff),
                            Reason = REASON_NEXUS_EVENT_EXPIRING,
                            Title = _localizationManager.LocalizeAndFormat(LOCAL_NOTIFICATION_NEXUS_EVENT_EXPIRING_TEXT,
                                eventName,
                                warningThresholdHours),
                            Message = _localizationManager.LocalizeAndFormat(LOCAL_NOTIFICATION_NEXUS_EVENT_EXPIRING_CTA, 
                                eventName, 
                                warningThresholdHours)
                        });

                        // Marks the event, which is what noteAlreadySent reads on later queue
                        // runs.
                        ev.NotifyLocalNoteGeneratedOnThisDevice();

                        // We only post one of these notifications -- the soonest-expiring notification.
                        return;
                    }
                }
            }
        }
    }

    private bool PlayerHasInvestedInEvent(NexusMapEventDO ev)
    {
        return false;
    }

    #region Local Notifications Preference

    /// <summary>
    /// Key in LocalPrefs shared storage for the player's opt-in; Initialize reads it with a default
    /// of true.
    /// </summary>
    public static String LOCAL_NOTIFICATIONS_KEY = "LocalNotificationsEnabled";

    private bool _localNotificationsEnabled = true;

    public bool GetLocalNotificationsEnabled()
    {
        return _localNotificationsEnabled;
    }

    /// <summary>
    /// Turning notes off clears pending ones at once; turning them on queues nothing until the next
    /// pause or exit.
    /// </summary>
    public void SetLocalNotificationsEnabled(bool enabled)
    {
        _localNotificationsEnabled = enabled;

        // The web player has no local notifications plugin, so nothing is pending there.
        if (!_localNotificationsEnabled && _localNotificationPlugin != null)
        {
            _localNotificationPlugin.ClearAllNotifications();
        }
    }

    #endregion
}

/// <summary>
/// One scheduled local notification as handed to the plugin; the stacked fields are used when
/// several notes are grouped.
/// </summary>
public class Notification 
{
    public const string REASON_KEY = "NOTIFICATION_REASON_KEY";
    public DateTime FireDate;
    public string Reason;
    public string Title;
    public string Message;
    public string StackedTitle;
    public string StackedMessage;
    /// <summary>
    /// Defaults to 1, so notes that do not set a count still show a badge of one.
    /// </summary>
    public int BadgeNumber = 1;
    
    public override string ToString() 
    {
        return String.Format("fireDate = {0}, reason = {1}, title = {2}, message = {3}, badgeNumber = {4}", FireDate, Reason, Title, Message, BadgeNumber);
    }
    
}
