/*
 * Builds the localized countdown text for a nexus event on the PVE hub. FormatNexusHubTimeString
 * first chooses a duration. A time-gated event that is unlocked uses its unlock window, and any
 * other event uses its own remaining time. It formats that duration with TimeUtil.ShortTimeString
 * and puts it into a localization template chosen by run gating, remaining runs and the disclaimer
 * flag. FormatNexusTimeString returns only the formatted duration, clamped at zero.
 */
using UnityEngine;

public class NexusTimeFormatHelper
{
    [Inject]
    private LocalizationManager _lm;
    private static readonly string PVE_HUB_NEXUS_TIME_REMAINING = "PVE_HUB_NEXUS_TIME_REMAINING";
    private static readonly string PVE_HUB_NEXUS_TIME_AND_ONE_RUN_REMAINING_NO_DISCLAIMER = "PVE_HUB_NEXUS_TIME_AND_ONE_RUN_REMAINING_NO_DISCLAIMER";
    private static readonly string PVE_HUB_NEXUS_TIME_AND_MULTIPLE_RUNS_REMAINING_NO_DISCLAIMER = "PVE_HUB_NEXUS_TIME_AND_MULTIPLE_RUNS_REMAINING_NO_DISCLAIMER";
    private static readonly string PVE_HUB_NEXUS_TIME_AND_ONE_RUN_REMAINING_WITH_DISCLAIMER = "PVE_HUB_NEXUS_TIME_AND_ONE_RUN_REMAINING_WITH_DISCLAIMER";
    private static readonly string PVE_HUB_NEXUS_TIME_AND_MULTIPLE_RUNS_REMAINING_WITH_DISCLAIMER = "PVE_HUB_NEXUS_TIME_AND_MULTIPLE_RUNS_REMAINING_WITH_DISCLAIMER";
    private static readonly string PVE_HUB_NEXUS_TIME_EXPIRED = "PVE_HUB_NEXUS_TIME_EXPIRED";

    /// <summary>
    /// This function takes an NexusEvent, determines the proper format of the timer,
    /// and returns the appropriate timer string 
    /// </summary>
    public string FormatNexusHubTimeString(NexusMapEventDO nexusEvent, bool includeDisclaimer = false)
    {
        // Expiry is judged only on the event's own TimeRemaining, even when the unlock window
        // would be shown. A value of 0 or less returns the expired text with no duration.
        if (nexusEvent.TimeRemaining <= 0)
        {
            return _lm.Localize(PVE_HUB_NEXUS_TIME_EXPIRED);
        }
        string requestedTimeString;
        if(nexusEvent.IsUnlockableAndTimeGated && nexusEvent.IsUnlocked)
        {
            requestedTimeString = TimeUtil.ShortTimeString(nexusEvent.UnlockTimeRemaining);
        }
        else
        {
            requestedTimeString = TimeUtil.ShortTimeString(nexusEvent.TimeRemaining);
        }



        // Only unlocked run-gated events mention remaining runs. Every other event gets the plain
        // time template.
        if(nexusEvent.IsUnlockableAndRunGated && nexusEvent.IsUnlocked)
        {
            if (includeDisclaimer)
            {
                // Exactly one run uses the singular template with just the time. Any other count,
                // including 0, uses the plural template with the time and the count. For example,
                // RemainingRuns 3 passes the time string and 3.
                return nexusEvent.RemainingRuns == 1 ? _lm.LocalizeAndFormat(PVE_HUB_NEXUS_TIME_AND_ONE_RUN_REMAINING_WITH_DISCLAIMER, requestedTimeString) : _lm.LocalizeAndFormat(PVE_HUB_NEXUS_TIME_AND_MULTIPLE_RUNS_REMAINING_WITH_DISCLAIMER, requestedTimeString, nexusEvent.RemainingRuns);
            }
            else
            {
                // Same one-versus-many choice as above, using the templates without the
                // disclaimer.
                return nexusEvent.RemainingRuns == 1 ? _lm.LocalizeAndFormat(PVE_HUB_NEXUS_TIME_AND_ONE_RUN_REMAINING_NO_DISCLAIMER, requestedTimeString) : _lm.LocalizeAndFormat(PVE_HUB_NEXUS_TIME_AND_MULTIPLE_RUNS_REMAINING_NO_DISCLAIMER, requestedTimeString, nexusEvent.RemainingRuns);
            }
        }
        else
        {
            return _lm.LocalizeAndFormat(PVE_HUB_NEXUS_TIME_REMAINING, requestedTimeString);
        }
    }

    /// <summary>
    /// Returns the short time format of the nexus event time remaining
    /// </summary>
    public string FormatNexusTimeString(NexusMapEventDO nexusEvent)
    {
        var timeRemaining = nexusEvent.TimeRemaining;
        if(nexusEvent.IsUnlockableAndTimeGated && nexusEvent.IsUnlocked)
        {
            timeRemaining = nexusEvent.UnlockTimeRemaining;
        }
        // A negative value is clamped to 0, so an expired event shows a zero duration here instead
        // of the expired text.
        return TimeUtil.ShortTimeString(timeRemaining <= 0 ? 0 : timeRemaining);
    }
}
