/*
 * Startup loading screen showing a background image, progress, status messages, the stored player
 * ID and ally code, and optionally the logged-in Facebook name and picture. Callers pick a widget
 * set with SetMode and pass a fraction to SetProgress, which turns it into a whole percentage for
 * the bar and labels. The background texture is loaded from Resources in UIC_Show and unloaded on
 * hide or destroy. LoadFBUserProfileData sends two Facebook API requests, whose callbacks fill the
 * profile panel independently. The picture arrives through a coroutine download, and the panel
 * hides itself after FB_PROFILE_MAX_SHOWTIME seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Facebook;
using Facebook.MiniJSON;
using System.Text.RegularExpressions;
using UnityEngine;

public class LoadingScreenView : ScreenView
{
	//-------------------------------------------------------------------------
	public enum Mode
	{
		CheckingForUpdates,
		DownloadingAssets,
		LoadingProfile,
		Login,
	}

	//-------------------------------------------------------------------------

	public const string LOCAL_PREFS_PLAYER_ID = "LoadingScreen_PlayerId";
	/// <summary>
	/// Shared local-prefs keys, together with LOCAL_PREFS_PLAYER_ID above, read by
	/// ShowPlayerInformation; each label appears only when its key exists.
	/// </summary>
	public const string LOCAL_PREFS_ALLY_CODE = "LoadingScreen_AllyCode";

	const string LOADING_MESSAGE_WELCOME				= "LOADING_MESSAGE_WELCOME";
	/// <summary>
	/// This PROFILE constant holds the login string key; the LoadingProfile and Login modes both
	/// use it.
	/// </summary>
	const string LOADING_MESSAGE_PROFILE				= "LOADING_MESSAGE_LOGIN";
	const string LOADING_MESSAGE_CHECKING_UPDATES		= "LOADING_MESSAGE_CHECKING_UPDATES";
	const string LOADING_MESSAGE_DOWNLOADING_UPDATES	= "LOADING_MESSAGE_DOWNLOADING_UPDATES";
	const string FACEBOOK_LOGGED_IN_TEXT				= "LOGGED_IN_TEXT";

	/// <summary>
	/// Scale from a 0–1 fraction to a percentage, and also the upper clamp limit.
	/// </summary>
	private const float PERCENT_MAX = 100f;

	const string STRING_ID_PLAYER_ID = "OPTIONS_PLAYER_ID";
	const string STRING_ID_ALLY_CODE = "ALLY_CODE_MY_ALLY_CODE";

	//-------------------------------------------------------------------------

	float 								_progress;
	const string						LOADING_IMAGE = "LoadingArt/Bg_DASplash";

	[Inject]
	protected AssetLoaderProvider   _assetLoaderProvider;
	[Inject]
	protected LocalPrefs			_localPrefs;

	/// <summary>
	/// Names longer than this are cut and given an ellipsis.
	/// </summary>
	private const int FB_PROFILE_MAX_USER_NAME_LENGTH = 25;
	/// <summary>
	/// Seconds the profile panel stays visible after the name arrives.
	/// </summary>
	private const float FB_PROFILE_MAX_SHOWTIME = 7.0f;

	/// <summary>
	/// ID of the user whose profile was last requested; new requests go out only when the current
	/// ID differs from it.
	/// </summary>
	private string _lastFBUserID = string.Empty;

	protected LoadingScreenElements Elements
	{
		get
		{
			return (LoadingScreenElements)_elements;
		}
	}

	//-------------------------------------------------------------------------
	public override bool GU_TopUIVisible() 
	{
		return false;
	}

	//-------------------------------------------------------------------------
	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab( "Prefabs/LoadingScreenV" );
		SetUseBuiltInResources(true);
		
		return base.UIC_Initialize(callback);
	}
	//-------------------------------------------------------------------------
	public override bool UIC_Show(UIC_Callback callback)
	{
		// Loaded on each show; ReleaseBackgroundImage unloads it on hide or destroy.
		Elements.LoadingScreen_Background.image = Resources.Load( LOADING_IMAGE  ) as Texture;

		ShowPlayerInformation();

		return base.UIC_Show(callback);
	}

//-------------------------------------------------------------------------
	public override void UIC_OnFadeInComplete()
	{
		// The bar is hidden once the fade completes; SetProgress enables it when progress is
		// strictly between 0 and 100.
		Elements.LoadingScreen_LoadingBarContainer.setEnabled(false);
	}



	//-------------------------------------------------------------------------
	private void ShowPlayerInformation( )
	{
		if(_localPrefs.HasSharedKey(LOCAL_PREFS_PLAYER_ID) == true)
		{
			string playerID = _localPrefs.GetSharedString(LOCAL_PREFS_PLAYER_ID, string.Empty);
			Elements.LoadingScreen_PlayerIdLabel.label.text =	string.Format( _localizationManager.Localize( STRING_ID_PLAYER_ID ), playerID ); ;
			Elements.LoadingScreen_PlayerIdLabel.enabled = true;
		}
		else
		{
			Elements.LoadingScreen_PlayerIdLabel.enabled = false;
		}

		if(_localPrefs.HasSharedKey(LOCAL_PREFS_ALLY_CODE) == true)
		{
			String allyCodeString = _localPrefs.GetSharedLong(LOCAL_PREFS_ALLY_CODE,0).ToString();
			
			StringBuilder allyCodeBuilder = new StringBuilder();
			// The code is stored as a long and grouped in threes from the left: 123456789 becomes
			// "123-456-789", and 1234567 becomes "123-456-7".
			for(int i = 0; i < allyCodeString.Length; ++i)
			{
				if(i > 0 && i%3 == 0)
				{
					allyCodeBuilder.Append("-");
				}
				allyCodeBuilder.Append(allyCodeString[i]);
			}
			String formattedAllyCode = allyCodeBuilder.ToString();
			
			String fullString =  String.Format( _localizationManager.Localize( STRING_ID_ALLY_CODE ), formattedAllyCode );
			// The pattern removes each shortest run from "<" to the next ">" in the formatted
			// text.
			Elements.LoadingScreen_AllyCodeLabel.label.text = Regex.Replace(fullString, @"<.*?>", String.Empty); // removed RTL formatting characters.


			Elements.LoadingScreen_AllyCodeLabel.enabled = true;
		}
		else
		{
			Elements.LoadingScreen_AllyCodeLabel.enabled = false;
		}
	}

	//-------------------------------------------------------------------------
	void ReleaseBackgroundImage()
	{
		// The null check lets this run on both hide and destroy; the second call finds null and
		// does nothing.
		if (Elements.LoadingScreen_Background.image != null)
		{
			//Make sure it is unloaded, otherwise 2x memory is consumed.
			Resources.UnloadAsset(Elements.LoadingScreen_Background.image);
			Elements.LoadingScreen_Background.image = null;
		}
	}

	//-------------------------------------------------------------------------
	public override bool UIC_Hide(UIC_Callback callback)
	{
		ReleaseBackgroundImage();

		return base.UIC_Hide(callback);
	}

	//-------------------------------------------------------------------------
	public override bool UIC_Destroy(UIC_Callback callback)
	{
		ReleaseBackgroundImage();

		return base.UIC_Destroy(callback);
	}
	
	//-------------------------------------------------------------------------
	public override void UIC_OnScreenSizeChanged()
	{
	}

	//-------------------------------------------------------------------------
	public void SetMode(LoadingScreenView.Mode newMode)
	{
		// Called first so that the message container is visible in every mode.
		ToggleLoadingMessage (true);

		switch (newMode)
		{
		case Mode.CheckingForUpdates:
			Elements.LoadingScreen_Spinner.setEnabled(true);
			Elements.LoadingScreen_LoadingBarContainer.setEnabled(false);
			Elements.LoadingScreen_ProgressDetailContainer.setEnabled(true);
			Elements.LoadingScreen_LoadingMessageLabel.setEnabled(true);
			Elements.LoadingScreen_InfoLabel.setEnabled(false);

			Elements.LoadingScreen_LoadingMessageLabel.label.text = _localizationManager.Localize( LOADING_MESSAGE_CHECKING_UPDATES );
			break;
		// Downloading turns on every widget, including the bar and the info label.
		case Mode.DownloadingAssets:
			Elements.LoadingScreen_Spinner.setEnabled(true);
			Elements.LoadingScreen_LoadingBarContainer.setEnabled(true);
			Elements.LoadingScreen_ProgressDetailContainer.setEnabled(true);
			Elements.LoadingScreen_LoadingMessageLabel.setEnabled(true);
			Elements.LoadingScreen_InfoLabel.setEnabled(true);

			// When the asset loader reports a cache, the message is about downloading updates;
			// otherwise the welcome message is shown.
			string loadingMessageKey = _assetLoaderProvider.Get().IsCached() ? LOADING_MESSAGE_DOWNLOADING_UPDATES : LOADING_MESSAGE_WELCOME;
			Elements.LoadingScreen_LoadingMessageLabel.label.text = _localizationManager.Localize( loadingMessageKey );
			break;
		case Mode.LoadingProfile:
			Elements.LoadingScreen_Spinner.setEnabled(true);
			Elements.LoadingScreen_LoadingBarContainer.setEnabled(true);
			Elements.LoadingScreen_ProgressDetailContainer.setEnabled(false);
			Elements.LoadingScreen_LoadingMessageLabel.setEnabled(true);
			Elements.LoadingScreen_InfoLabel.setEnabled(false);

			Elements.LoadingScreen_LoadingMessageLabel.label.text = _localizationManager.Localize( LOADING_MESSAGE_PROFILE );
			break;
		// Login shows the same message as LoadingProfile but hides the spinner and the bar.
		case Mode.Login:
			Elements.LoadingScreen_Spinner.setEnabled(false);
			Elements.LoadingScreen_LoadingBarContainer.setEnabled(false);
			Elements.LoadingScreen_ProgressDetailContainer.setEnabled(false);
			Elements.LoadingScreen_LoadingMessageLabel.setEnabled(true);
			Elements.LoadingScreen_InfoLabel.setEnabled(false);

			Elements.LoadingScreen_LoadingMessageLabel.label.text = _localizationManager.Localize( LOADING_MESSAGE_PROFILE );
			break;

		}

	}

	//-------------------------------------------------------------------------
	public void ToggleLoadingMessage(bool isEnabled)
	{
		Elements.LoadingScreen_LoadingMessageContainer.setEnabled( isEnabled );
	}

	//-------------------------------------------------------------------------
	public void SetProgress( float progress, string progressDetail = "", string info = "")
	{
		// Stored before the Active check, but the widgets are updated only while the view is
		// active.
		_progress = progress;

		if( Active == false )
		{
			return;
		}
			
		// Example: 0.456 gives Floor(45.6) = 45; 1.2 gives 120, clamped to 100; -0.1 gives -10,
		// clamped to 0.
		float fractionalProgress = (float)Math.Floor(_progress * PERCENT_MAX);
		float displayProgress = Mathf.Clamp(fractionalProgress, 0, PERCENT_MAX);
		UpdateLoadingUI(displayProgress, progressDetail, info);

		// Progress bar need to be hidden in 0 and 100%, since this way the alpha is animated nicer
		bool shouldBeHidden = Mathf.Approximately(displayProgress, 0) || Mathf.Approximately(displayProgress, PERCENT_MAX);
		// The bar container is disabled at 0 or 100 and enabled otherwise, overriding what SetMode
		// chose. For example, 45 shows it and 100 hides it.
		Elements.LoadingScreen_LoadingBarContainer.setEnabled(!shouldBeHidden);
	}

	//-------------------------------------------------------------------------
	private void UpdateLoadingUI( float displayProgress, string progressDetail = "", string info = "")
	{
		Elements.LoadingScreen_LoadingBar.value = displayProgress;

		// N0 drops the decimals, so 45 renders as "45%".
		Elements.LoadingScreen_ProgressLabel.label.text		= string.Format( "{0:N0}%", displayProgress);
		Elements.LoadingScreen_ProgressDetailLabel.label.text	= progressDetail;
		Elements.LoadingScreen_InfoLabel.label.text		= info;
	}

	//-------------------------------------------------------------------------
	public void LoadFBUserProfileData()
	{
		// Sends nothing when the SDK isn't initialized, no one is logged in, or this user was
		// already requested.
		if (FB.IsInitialized && FB.IsLoggedIn && !FB.UserId.Equals(_lastFBUserID))
		{
			LogExtensions.Log(this, "Send FB request to get user name and picture..");

			FB.API("/me?fields=id,name", HttpMethod.GET, LoadFBUserProfileDataCallback);
			FB.API("/me/picture?redirect=false&type=normal&height=128&width=128", HttpMethod.GET, LoadFBUserProfilePictureCallback);
			// Recorded as soon as the requests go out, so repeated calls for the same user send
			// nothing, even before responses arrive.
			_lastFBUserID = FB.UserId;
		}
	}

	//-------------------------------------------------------------------------
	private void LoadFBUserProfileDataCallback(FBResult result)
	{
		LogExtensions.Log(this, "FB Request result: " + result.Text);

		// Parses only when the error text is null or empty; errors are just logged.
		if (string.IsNullOrEmpty(result.Error))
		{
			Dictionary<string, object> jsonMap = Json.Deserialize(result.Text) as Dictionary<string, object>;

			object data;
			if (jsonMap.TryGetValue("name", out data))
			{
				string name = (string)data;
				LogExtensions.Log(this, "Name is :" + name);

				// Example: a 30-character name keeps its first 25 characters, with trailing spaces
				// trimmed, followed by "...".
				if (name.Length > FB_PROFILE_MAX_USER_NAME_LENGTH)
				{
					name = name.Substring(0, FB_PROFILE_MAX_USER_NAME_LENGTH).Trim() + "...";
				}

				Elements.FBProfile_NameLabel.label.text = name;
			}

			Elements.FBProfile_LoggedInLabel.label.text = LocalizationManager.Instance.Localize(FACEBOOK_LOGGED_IN_TEXT);
			Elements.FBProfile_Container.enabled = true;

			UnblockInput();

			// Hides the panel after FB_PROFILE_MAX_SHOWTIME seconds; the null checks cover the
			// view's elements being torn down before the delay ends.
			_coroutineCreator.DelayAction(()=>
			{
				if (Elements != null && Elements.FBProfile_Container != null)
				{
					Elements.FBProfile_Container.enabled = false;
				}
			},
			FB_PROFILE_MAX_SHOWTIME);	
		}
		else
		{
			LogExtensions.LogWarning(this, "FB Request error: " + result.Error);
		}
	}

	//-------------------------------------------------------------------------
	private void LoadFBUserProfilePictureCallback(FBResult result)
	{
		LogExtensions.Log(this, "FB User Picture Request result: " + result.Text);

		if (string.IsNullOrEmpty(result.Error))
		{
			Dictionary<string, object> jsonMap = Json.Deserialize(result.Text) as Dictionary<string, object>;

			object data;				
			// The picture response nests the address under "data" and then "url"; a missing key at
			// either level ends the callback without action.
			if (jsonMap.TryGetValue("data", out data))
			{
				jsonMap = (Dictionary<string, object>)data;
				if (jsonMap.TryGetValue("url", out data))
				{
					var url = (string)data;
					LogExtensions.Log(this, "Load FB user icon, url = " + url);
					_coroutineCreator.StartCoroutine(DownloadFBProfileImage(url));
				}
			}
		}
		else
		{
			LogExtensions.LogWarning(this, "FB User Picture Request error: " + result.Error);
		}
	}

	//-------------------------------------------------------------------------
	private IEnumerator DownloadFBProfileImage(string url)
	{
		using (WWW www = new WWW(url))
		{
			// Suspends the coroutine until the download finishes.
			yield return www;

			// The image is applied only if the element still exists after the wait.
			if (Elements.FBProfile_PicImage != null)
			{
				// The texture is created at 128×128 and then filled with the downloaded picture.
				Texture2D tex = new Texture2D(128, 128);
				www.LoadImageIntoTexture(tex);

				Elements.FBProfile_PicImage.image = tex;
			}
		}
	}
}
