/// <summary>
/// Per-platform hooks for startup, exit, opening URLs, text file access, locale lookup, Facebook
/// login and background localization download.
/// </summary>
public interface IPlatformSupportPlugin
{
    void OpenURL(string url);
    void InitDeepLinking();
    void AdditionalInitOnBootup();
    /// <summary>
    /// Takes a callback, so the caller continues once the platform's setup has finished.
    /// </summary>
    void InitAppRunning(System.Action finishedCallback);
    void HardExit();
    void CleanExit();
    bool IsSynergySupported();

    /// <summary>
    /// Names the local preferences key used for the Synergy id.
    /// </summary>
    string SynergyIdLocalPrefsKey { get; }
    string GetBootURL();

    void WriteAllText(string filePath, string fileContents);
    string ReadAllText(string targetFile);
    string[] GetDirectoryFiles(string directory);

    void PrepareVerticalScrollbarCommonStyle(IGUIView view);

    /// <summary>
    /// The extra locale arrives through a callback rather than a return value.
    /// </summary>
    void GetPlatformAdditionalLocale(System.Action<string> callback);

    bool IsRateAppDialogEnabled();

    bool IsBattlePausedWhenFocusIsLost();

    // facebook login methods
    void DoFacebookLogin(bool authWithObveRix = false, System.Action onSuccessAction = null);
    void DoFacebookLogout();
    bool WasFacebookLoggedIn();

    bool IsBackgroundLocalizationDownloadSupported();
    void OnBackgroundLocalizationDownloadFinished();
    /// <summary>
    /// Takes a callback to run when the download ends, pairing with
    /// OnBackgroundLocalizationDownloadFinished.
    /// </summary>
    void WaitBackgroundLocalizationDownloadFinished(System.Action callback);

    bool LoadFacebookSettingsFromBootStrap();
    void EnableBootupSplash(bool enable);
}
