using System.Collections.Generic;
using Protos;

/// <summary>
/// Loads, behind the loading screen, what the main screen needs of the signed-in player: the player
/// with the roster, squads, runes, gear, events, PVE progress, missions and store (one combined
/// player call), and the ally list; then the systems that work for the player start (remote
/// logging, local notifications, social invites, the world scene), the main screen's scene loads
/// and the main screen follows, after which the web player's page may make its Facebook invites
/// (DeepLinkingSupport).
/// </summary>
public class MainInitState : State
{
	[Inject]
	private Client _client;
	[Inject]
	private Config _config;
	[Inject]
	private RemoteLogger _remoteLogger;
	[Inject]
	private NotificationManager _notificationManager;
	[Inject]
	private SocialInviteTriggers _socialInviteTriggers;
	[Inject]
	private WorldSceneSystem _worldSceneSystem;
	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LifecycleController _lifecycleController;

	public override bool SC_Enter(SC_Callback onCompleteCallback = null)
	{
		UIC.GetView<LoadingScreenView>().SetMode(LoadingScreenView.Mode.LoadingProfile);
		Services.GetPlayer(new ServiceActions(LoadAllies, Failed), new PlayerRequest { Combined = true, StorePlatform = _client.GetStorePlatform() });
		return base.SC_Enter(onCompleteCallback);
	}

	private void LoadAllies()
	{
		Services.GetAllyList(new ServiceActions(StartSystems, Failed));
	}

	private void StartSystems()
	{
		BootStrapLoader.InitializeInOrder(new Queue<IInitializable>(new IInitializable[]
		{
			_remoteLogger, _notificationManager, _socialInviteTriggers, _worldSceneSystem
		}), () => _worldSceneSystem.LoadScene(_config.GetClientMainScreenScene(), () =>
		{
			StateController.Instance.EnterState<MainScreenState>();
			// Only the web player has the page's object.
			if (DeepLinkingSupport.Instance != null)
			{
				DeepLinkingSupport.Instance.AllowEnteringInviteMode = true;
			}
		}));
	}

	private void Failed(string message)
	{
		this.LogWarning("Main init failed: " + message);
		_messageManager.ShowServiceFailedMessage(_lifecycleController.Reboot);
	}
}
