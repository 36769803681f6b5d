#if HOST
#else
internal interface IFacebookGameService
{
    void DoFacebookAuthentication(System.Action<bool> successCallback, System.Action failureCallback, bool shouldAuthenticateWithObveRixServer = true);

    void CheckAndShowFBLikePopup();

    // a method to do an rpc and link a FB account to the current game account
    void DoFacebookAuthenticationRPC(System.Action successCallback = null, System.Action<string> failureCallback = null);

    bool HasFacebookBeenAuthenticated { get; }

    void DoFacebookInvite(string message, System.Action OnComplete = null, System.Action<string[]> OnSucceed = null, System.Action<string> OnFailed = null);

    bool ShouldPromptFacebookLogin { get; }

    void LogOutFacebook(); // Logs out of facebook
}
#endif
