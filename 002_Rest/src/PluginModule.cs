using NimbleJect;
using UnityEngine;

/// <summary>
/// Plugin module. Contains all bindings specific to the Client/Plugin.
/// </summary>
public class PluginModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// This binding does not depend on platform, so the Facebook service is always available
		// whatever the game service plugin below resolves to.
		Bind<IFacebookGameService>().To<FacebookGameServicePlugin>();
		// Facebook game service (for non-mobile platforms)
		if (Application.isEditor)
		{
			// In the editor the web player flag chooses the plugin, since the editor can emulate
			// either target.
			if (WebPlayerSettings.IsWebPlayerMode)
			{
				// Web Player editor
				Bind<IGameServicePlugin>().To<FacebookGameServicePlugin>();
			}
			else
			{
				// Native editor
				Bind<IGameServicePlugin>().To<EditorGameServicePlugin>();
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Game Center
			Bind<IGameServicePlugin>().To<GameCenterPlugin>();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Google Play
			Bind<IGameServicePlugin>().To<GooglePlayGameServicesPlugin>().ObjectName("GooglePlayGameServicesManager");
		}
		else if (Application.isWebPlayer)
		{
			// Web Player
			Bind<IGameServicePlugin>().To<FacebookGameServicePlugin>();
		}

		// Web Player Platform Support
		if (WebPlayerSettings.IsWebPlayerMode)
		{
			// Web Player
			Bind<IPlatformSupportPlugin>().To<WebPlayerPlatformSupportPlugin>();
		}
		else
		{
			// Native & non-web player
			Bind<IPlatformSupportPlugin>().To<DefaultPlatformSupportPlugin>();
		}

		// Email and Sms Plugin
		if(Application.isEditor)
		{
			//Native editor
			Bind<IEmailAndSmsPlugin>().To<EmailAndSmsEditorPlugin>();
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// iOS
			Bind<IEmailAndSmsPlugin>().To<EmailAndSmsiOSPlugin>();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Android
			Bind<IEmailAndSmsPlugin>().To<EmailAndSmsAndroidPlugin>();
		}
		else
		{
			// Everything else
			Bind<IEmailAndSmsPlugin>().To<EmailAndSmsNoOpPlugin>();
		}

		// Local Notification Support
		if (Application.isEditor)
		{
			// Native editor
			Bind<ILocalNotificationPlugin>().To<LocalNotificationNoOpPlugin>();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Apple
			Bind<ILocalNotificationPlugin>().To<LocalNotificationiOSPlugin>();
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// Android
			Bind<ILocalNotificationPlugin>().To<LocalNotificationAndroidPlugin>();
		}
	}
}
