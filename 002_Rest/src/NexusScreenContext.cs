/*
 * Tracks whether a progress animation is still pending, reading the flag from local prefs on first
 * access and caching it, and writing it back only when it changes.
 */
using UnityEngine;

public class NexusScreenContext : ILoggable
{
    private const string PENDING_PROGRESS_ANIMATION_KEY = "PENDING_NEXUS_PROGRESS_ANIMATION";

    [Inject]
    private LocalPrefs _localPrefs;

    private bool? _hasPendingProgressAnimation;

    public bool GetHasPendingProgressAnimation()
    {
        if (_hasPendingProgressAnimation == null)
        {
            _hasPendingProgressAnimation = _localPrefs.GetBool(
                PENDING_PROGRESS_ANIMATION_KEY, false);
        }

        return _hasPendingProgressAnimation.Value;
    }

    public void SetHasPendingProgressAnimation(bool value)
    {
        // Going through the getter loads the cache first, so setting an unchanged value skips the
        // prefs write.
        if (GetHasPendingProgressAnimation() != value)
        {
            _hasPendingProgressAnimation = value;
            _localPrefs.SetBool(PENDING_PROGRESS_ANIMATION_KEY, value, true);
        }
    }
}
