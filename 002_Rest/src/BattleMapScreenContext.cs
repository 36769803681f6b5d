/*
 * Caches two battle map flags, a pending progress animation and a pending guide dialog, which are
 * persisted in local prefs. Each getter reads its flag from prefs once and then serves the cached
 * value. Each setter writes to prefs only when the value changes.
 */
using UnityEngine;

/// <summary>
/// Screen context for the battle map.
/// </summary>
public class BattleMapScreenContext : ILoggable
{
    private const string PENDING_PROGRESS_ANIMATION_KEY = "PENDING_PVE_PROGRESS_ANIMATION";
    private const string PENDING_GUIDE_DIALOG_KEY = "PENDING_PVE_GUIDE_DIALOG";
    
    [Inject]
    private LocalPrefs _localPrefs;
	
    /// <summary>
    /// Null means the flag has not yet been read from prefs.
    /// </summary>
    private bool? _hasPendingProgressAnimation;
    private bool? _hasPendingGuideDialog;

    public BattleMapScreenContext()
    {
    }

    public bool GetHasPendingProgressAnimation()
    {
        if (!_hasPendingProgressAnimation.HasValue)
        {
            _hasPendingProgressAnimation = _localPrefs.GetBool(PENDING_PROGRESS_ANIMATION_KEY, false);
        }
        return _hasPendingProgressAnimation.Value; 
    }

    public void SetHasPendingProgressAnimation(bool value)
    {
        // Calling the getter loads the cache first, so an unchanged value causes no prefs write.
        if (GetHasPendingProgressAnimation() != value)
        {
            _hasPendingProgressAnimation = value;
            _localPrefs.SetBool(PENDING_PROGRESS_ANIMATION_KEY, value, true);
        }
    }

    public bool GetHasPendingGuideDialog()
    {
        if (!_hasPendingGuideDialog.HasValue)
        {
            // This flag defaults to true, so the guide dialog counts as pending until it is set to
            // false.
            _hasPendingGuideDialog = _localPrefs.GetBool(PENDING_GUIDE_DIALOG_KEY, true);
        }
        return _hasPendingGuideDialog.Value; 
    }

    public void SetHasPendingGuideDialog(bool value)
    {
        if (GetHasPendingGuideDialog() != value)
        {
            _hasPendingGuideDialog = value;
            _localPrefs.SetBool(PENDING_GUIDE_DIALOG_KEY, value, true);
        }
    }
}
