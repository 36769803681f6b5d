using System;
using System.Collections.Generic;

/// <summary>
/// What the game service plugins share: the achievements unlocked and the best leaderboard scores
/// posted (kept by the plugin), the texts of the sign-in prompts, and Facebook, which every
/// platform reaches through the one IFacebookGameService. Each plugin signs the player in to its
/// platform's game service and then on the game server.
/// </summary>
public abstract class GameServicePlugin : IGameServicePlugin, ILoggable
{
	[Inject]
	protected Domain _domain;

	[Inject]
	protected Client _client;

	[Inject]
	protected PrototypeSynergyService _synergyProxy;

	[Inject]
	private IFacebookGameService _facebookGameService;

	private readonly HashSet<string> _unlockedAchievements = new HashSet<string>();

	private readonly Dictionary<LeaderboardType, int> _leaderboardScores = new Dictionary<LeaderboardType, int>();

	public abstract AuthenticationService.AuthType ServiceAuthType { get; }

	public abstract string UserID { get; }

	private bool _signedIn;

	/// <summary>
	/// Signed in to the platform's game service.
	/// </summary>
	public virtual bool HasBeenAuthenticated
	{
		get { return _signedIn; }
	}

	public virtual bool ShouldAutoAuthenticate
	{
		get { return true; }
	}

	/// <summary>
	/// Signs the player in to the platform's game service (the device's player is signed in at
	/// once), and to Facebook as well when asked; success hears whether that changed the game's
	/// user.
	/// </summary>
	public virtual void DoGameServicesAuthentication(Action<bool> successCallback = null, Action failureCallback = null, bool shouldAuthFacebook = false)
	{
		_signedIn = true;
		if (shouldAuthFacebook)
		{
			DoFacebookAuthentication(successCallback, failureCallback);
		}
		else if (successCallback != null)
		{
			successCallback(false);
		}
	}

	/// <summary>
	/// Signs the player in on the game server with the platform's account.
	/// </summary>
	public abstract void DoServerAuthenticationRPC(Action successCallback = null, Action<string> failureCallback = null);

	public virtual void LogOut()
	{
		_signedIn = false;
	}

	/// <summary>
	/// The name the game server knows the platform by; the web player's is Facebook.
	/// </summary>
	protected string DevicePlatform
	{
		get { return (_client.GetPlatform() != Platform.WebPlayer) ? _client.GetPlatform().ToString() : "Facebook"; }
	}

	public void UnlockAchievement(string achievementID, string unlockTitle, string unlockText)
	{
		if (_unlockedAchievements.Add(achievementID))
		{
			this.Log("Achievement unlocked: " + achievementID + " (" + unlockTitle + ": " + unlockText + ")");
		}
	}

	public void ShowAchievements()
	{
		this.Log("Achievements unlocked: " + string.Join(", ", _unlockedAchievements));
	}

	public void SyncAchievements(Action achievementsSyncedCallback = null)
	{
		if (achievementsSyncedCallback != null)
		{
			achievementsSyncedCallback();
		}
	}

	public void ResetAchievementProgress()
	{
		_unlockedAchievements.Clear();
	}

	/// <summary>
	/// A leaderboard keeps the player's best score.
	/// </summary>
	public void PostToLeaderboard(LeaderboardType type, int val, Action successCallback = null, Action failureCallback = null)
	{
		int best;
		if (!_leaderboardScores.TryGetValue(type, out best) || val > best)
		{
			_leaderboardScores[type] = val;
		}
		if (successCallback != null)
		{
			successCallback();
		}
	}

	public void ShowLeaderboard(LeaderboardType type)
	{
		int best;
		_leaderboardScores.TryGetValue(type, out best);
		this.Log("Leaderboard " + type + ": best score " + best);
	}

	public string LoginPromptTitleLocString
	{
		get { return "LOGIN_PROMPT_TITLE"; }
	}

	public string LoginPromptMessageLocString
	{
		get { return "LOGIN_PROMPT_MESSAGE"; }
	}

	public string BindPromptTitleLocString
	{
		get { return "BIND_PROMPT_TITLE"; }
	}

	public string BindPromptMessageLocString
	{
		get { return "BIND_PROMPT_MESSAGE"; }
	}

	public string BindConfirmLocString
	{
		get { return "BIND_CONFIRM"; }
	}

	public string BindCancelLocString
	{
		get { return "BIND_CANCEL"; }
	}

	public string StartNewGameMessageLocString
	{
		get { return "START_NEW_GAME_MESSAGE"; }
	}

	public string StartNewGameTitleLocString
	{
		get { return "START_NEW_GAME_TITLE"; }
	}

	/// <summary>
	/// Links the player's account on the game server, by its one link call.
	/// </summary>
	public void LinkAccount(Action linkSuccess, Action<string> linkFailed, string linkedPlayerID, string orphanedPlayerID)
	{
		this.Log("LinkAccount: " + linkedPlayerID + " (orphaning " + orphanedPlayerID + ")");
		Services.LinkFacebook(new ServiceActions(linkSuccess, linkFailed), new Protos.LinkFacebookRequest());
	}

	public virtual void DoFacebookAuthentication(Action<bool> successCallback, Action failureCallback, bool shouldAuthenticateWithObveRixServer = true)
	{
		_facebookGameService.DoFacebookAuthentication(successCallback, failureCallback, shouldAuthenticateWithObveRixServer);
	}

	public virtual void CheckAndShowFBLikePopup()
	{
		_facebookGameService.CheckAndShowFBLikePopup();
	}

	public virtual void DoFacebookAuthenticationRPC(Action successCallback = null, Action<string> failureCallback = null)
	{
		_facebookGameService.DoFacebookAuthenticationRPC(successCallback, failureCallback);
	}

	public virtual bool HasFacebookBeenAuthenticated
	{
		get { return _facebookGameService.HasFacebookBeenAuthenticated; }
	}

	public virtual void DoFacebookInvite(string message, Action OnComplete = null, Action<string[]> OnSucceed = null, Action<string> OnFailed = null)
	{
		_facebookGameService.DoFacebookInvite(message, OnComplete, OnSucceed, OnFailed);
	}

	public virtual bool ShouldPromptFacebookLogin
	{
		get { return _facebookGameService.ShouldPromptFacebookLogin; }
	}

	public virtual void LogOutFacebook()
	{
		_facebookGameService.LogOutFacebook();
	}
}
