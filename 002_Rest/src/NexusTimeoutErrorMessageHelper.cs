/// <summary>
/// Shows the localized nexus-map-expired title and message. Its callback sends the player to the
/// main screen with the rotating-tips busy overlay and no transition data.
/// </summary>
public class NexusTimeoutErrorMessageHelper
{
    private static readonly string NEXUS_MAP_EXPIRED_LOC_KEY = "NEXUS_MAP_EXPIRED";
    private static readonly string NEXUS_MAP_EXPIRATION_MESSAGE_LOC_KEY = "NEXUS_MAP_EXPIRATION_MESSAGE";
    [Inject]
    private LocalizationManager _lm;
    [Inject]
    private MessageManager _mm;
    [Inject]
    private StateController _sc;

    public void HandleMessage()
    {
        _mm.ShowMessage(_lm.Localize(NEXUS_MAP_EXPIRED_LOC_KEY), _lm.Localize(NEXUS_MAP_EXPIRATION_MESSAGE_LOC_KEY),
            () => _sc.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips), string.Empty);
    }
}
