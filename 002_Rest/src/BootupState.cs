/// <summary>
/// The first state: the loading screen comes up, the client starts (BootStrapLoader), and the
/// initial load follows.
/// </summary>
public class BootupState : State
{
	[Inject]
	private BootStrapLoader _bootStrapLoader;
	[Inject]
	private IPlatformSupportPlugin _platformSupportPlugin;

	public override bool IsPreLogin()
	{
		return true;
	}

	public override bool SC_Enter(SC_Callback onCompleteCallback = null)
	{
		this.Log("Booting");
		UIC.ShowView<LoadingScreenView>(null, true, (view, result) =>
		{
			_platformSupportPlugin.EnableBootupSplash(false);
			_bootStrapLoader.Load(() => StateController.Instance.EnterState<InitialLoadState>());
		});
		return base.SC_Enter(onCompleteCallback);
	}
}
