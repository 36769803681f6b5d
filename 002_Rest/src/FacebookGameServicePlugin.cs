using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using Protos;

/// <summary>
/// Facebook as the game service: the web player's, and Facebook's part on every platform. Signing
/// in logs the player in to Facebook and then on the game server with the Facebook access token;
/// the game's user has changed when the server answers with another account than before.
/// </summary>
public class FacebookGameServicePlugin : GameServicePlugin
{
	private const string LOGIN_SCOPE = "public_profile,user_friends";

	private string _accessToken;

	public override AuthenticationService.AuthType ServiceAuthType
	{
		get { return AuthenticationService.AuthType.Facebook; }
	}

	public override string UserID
	{
		get { return FB.UserId; }
	}

	public override bool HasBeenAuthenticated
	{
		get { return FB.IsLoggedIn; }
	}

	/// <summary>
	/// Facebook is this platform's game service: the game server is signed in to as well only when
	/// asked, as the other plugins sign in to Facebook.
	/// </summary>
	public override void DoGameServicesAuthentication(Action<bool> successCallback = null, Action failureCallback = null, bool shouldAuthFacebook = false)
	{
		DoFacebookAuthentication(successCallback, failureCallback, shouldAuthFacebook);
	}

	public override void DoServerAuthenticationRPC(Action successCallback = null, Action<string> failureCallback = null)
	{
		DoFacebookAuthenticationRPC(successCallback, failureCallback);
	}

	public override void LogOut()
	{
		LogOutFacebook();
	}

	public override void DoFacebookAuthentication(Action<bool> successCallback, Action failureCallback, bool shouldAuthenticateWithObveRixServer = true)
	{
		string authId = _domain.Authentication.AuthId;
		Login(delegate
		{
			if (!shouldAuthenticateWithObveRixServer)
			{
				if (successCallback != null)
				{
					successCallback(false);
				}
				return;
			}
			SendAuthFacebook(delegate
			{
				if (successCallback != null)
				{
					successCallback(!string.IsNullOrEmpty(authId) && authId != _domain.Authentication.AuthId);
				}
			}, delegate
			{
				if (failureCallback != null)
				{
					failureCallback();
				}
			});
		}, failureCallback);
	}

	public override void DoFacebookAuthenticationRPC(Action successCallback = null, Action<string> failureCallback = null)
	{
		Login(delegate
		{
			SendAuthFacebook(successCallback, failureCallback);
		}, delegate
		{
			if (failureCallback != null)
			{
				failureCallback("Facebook login failed");
			}
		});
	}

	/// <summary>
	/// Logs in to Facebook (a player already logged in is answered at once) and keeps the access
	/// token.
	/// </summary>
	private void Login(Action loggedIn, Action failed)
	{
		FB.Init(delegate
		{
			FB.Login(LOGIN_SCOPE, delegate(FBResult result)
			{
				Dictionary<string, object> answer = Json.Deserialize(result.Text) as Dictionary<string, object>;
				object accessToken = null;
				if (!string.IsNullOrEmpty(result.Error) || !FB.IsLoggedIn || answer == null || !answer.TryGetValue("access_token", out accessToken))
				{
					this.LogWarning("Facebook login failed: " + result.Error);
					if (failed != null)
					{
						failed();
					}
					return;
				}
				_accessToken = accessToken.ToString();
				loggedIn();
			});
		});
	}

	private void SendAuthFacebook(Action successCallback, Action<string> failureCallback)
	{
		Services.DoAuthFacebook(new ServiceActions(successCallback, failureCallback), new AuthFacebookRequest
		{
			OauthToken = _accessToken,
			DevicePlatform = DevicePlatform,
			Language = LanguageUtil.GetLanguageCode(),
			BindOption = _domain.Authentication.UserBindOption,
			BundleId = _client.GetBundleId(),
			GuestId = DeviceUtil.GetDeviceId(),
			Region = _client.GetRegion().ToString(),
			SynergyId = _synergyProxy.GetSynergyID()
		});
	}

	/// <summary>
	/// The like button belongs to the page the game runs in, not to the game.
	/// </summary>
	public override void CheckAndShowFBLikePopup()
	{
		this.Log("CheckAndShowFBLikePopup: the page shows the like button");
	}

	public override bool HasFacebookBeenAuthenticated
	{
		get { return FB.IsLoggedIn; }
	}

	/// <summary>
	/// Asks the player's friends to play; OnSucceed hears the ids of the friends invited, OnFailed
	/// the error, and OnComplete that the dialog closed.
	/// </summary>
	public override void DoFacebookInvite(string message, Action OnComplete = null, Action<string[]> OnSucceed = null, Action<string> OnFailed = null)
	{
		FB.AppRequest(message, delegate(FBResult result)
		{
			Dictionary<string, object> answer = Json.Deserialize(result.Text) as Dictionary<string, object>;
			object invited;
			if (!string.IsNullOrEmpty(result.Error))
			{
				if (OnFailed != null)
				{
					OnFailed(result.Error);
				}
			}
			else if (answer != null && answer.TryGetValue("to", out invited) && OnSucceed != null)
			{
				OnSucceed(((List<object>)invited).ConvertAll(id => id.ToString()).ToArray());
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
		});
	}

	public override bool ShouldPromptFacebookLogin
	{
		get { return !FB.IsLoggedIn; }
	}

	public override void LogOutFacebook()
	{
		FB.Logout();
		_accessToken = null;
	}
}
