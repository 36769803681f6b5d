/// <summary>
/// The interface that stays over every screen: the top bar, shown as soon as this is first
/// needed, and the particle effects that fly to it.
/// </summary>
public class GlobalUi
{
	private static GlobalUi _instance;

	[Inject]
	private ParticleManager _particleManager;

	/// <summary>
	/// The injector that made this instance: after a reboot the new injector makes the next one.
	/// </summary>
	private readonly Injector _injector = Injector.Instance;

	public static GlobalUi Instance
	{
		get { return _instance != null && _instance._injector == Injector.Instance ? _instance : (_instance = Injector.Instance.Get<GlobalUi>()); }
	}

	public GlobalTopUiView Top { get; private set; }

	public ParticleManager ParticleManager
	{
		get { return _particleManager; }
	}

	[PostConstruct]
	private void PostConstruct()
	{
		_instance = this;
		Top = UIC.ShowView<GlobalTopUiView>();
	}
}
