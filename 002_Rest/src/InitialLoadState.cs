using System;
using Protos;

/// <summary>
/// Loads, behind the loading screen, what the client needs before sign-in: the metadata (versions
/// and config), then the boot menu has its chance to change the asset path, then the game data,
/// the localization and the assets. A load that fails for good offers a restart.
/// </summary>
public class InitialLoadState : State
{
	[Inject]
	private MetaDataLoader _metaDataLoader;
	[Inject]
	private BootMenu _bootMenu;
	[Inject]
	private LocalizationLogger _localizationLogger;
	[Inject]
	private LocalizationLoader _localizationLoader;
	[Inject]
	private AssetLoaderProvider _assetLoaderProvider;
	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LifecycleController _lifecycleController;

	private LoadingScreenView _loadingScreen;

	public override bool IsPreLogin()
	{
		return true;
	}

	public override bool SC_Enter(SC_Callback onCompleteCallback = null)
	{
		_loadingScreen = UIC.GetView<LoadingScreenView>();
		_loadingScreen.SetMode(LoadingScreenView.Mode.CheckingForUpdates);
		_metaDataLoader.Load(() => _bootMenu.Initialize(instance => LoadGameData()), Failed);
		return base.SC_Enter(onCompleteCallback);
	}

	private void LoadGameData()
	{
		Services.GetGameData(new ServiceActions(() => _localizationLogger.Initialize(instance => _localizationLoader.Load(LoadAssets, Failed)), Failed), new GameDataRequest());
	}

	private void LoadAssets()
	{
		_loadingScreen.SetMode(LoadingScreenView.Mode.DownloadingAssets);
		_assetLoaderProvider.Get().Initialize(_domain.Settings.FullAssetPath, _domain.Version.AssetVersion, success =>
		{
			if (!success)
			{
				Failed("The assets could not be loaded");
				return;
			}
			_loadingScreen.SetProgress(1f);
			StateController.Instance.EnterState<LoginState>();
		}, progress => _loadingScreen.SetProgress(progress.Goal > 0 ? (float)progress.Progress / progress.Goal : 0f, progress.CurrentRecordName));
	}

	private void Failed(string message)
	{
		this.LogWarning("Initial load failed: " + message);
		_messageManager.ShowServiceFailedMessage(_lifecycleController.Reboot);
	}
}
