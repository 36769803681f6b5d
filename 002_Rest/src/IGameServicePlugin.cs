#if HOST
#else

internal interface IGameServicePlugin : IFacebookGameService
{
    void ResetAchievementProgress();

    AuthenticationService.AuthType ServiceAuthType { get; }
    string UserID { get; }

    bool HasBeenAuthenticated { get; }
    bool ShouldAutoAuthenticate { get; }

    void DoGameServicesAuthentication(System.Action<bool> successCallback = null, System.Action failureCallback = null, bool shouldAuthFacebook = false);

    void DoServerAuthenticationRPC(System.Action successCallback = null, System.Action<string> failureCallback = null);

    void LogOut();

    void PostToLeaderboard(LeaderboardType type, int val, System.Action successCallback = null, System.Action failureCallback = null);

    void ShowLeaderboard(LeaderboardType type);

    void UnlockAchievement(string achievementID, string unlockTitle, string unlockText);

    void ShowAchievements();

    void SyncAchievements(System.Action achievementsSyncedCallback = null);

    string LoginPromptTitleLocString { get; }
    string LoginPromptMessageLocString { get; }
    string BindPromptTitleLocString { get; }
    string BindPromptMessageLocString { get; }

    string BindConfirmLocString { get; }

    string BindCancelLocString { get; }

    string StartNewGameMessageLocString { get; }
    string StartNewGameTitleLocString { get; }

    void LinkAccount(System.Action linkSuccess, System.Action<string> linkFailed, string linkedPlayerID, string orphanedPlayerID);
}
#endif
