/*
 * Builds small modules and checks what the injector does with their bindings. It keeps one shared
 * object per default binding and fills injected fields of a class and its base before its
 * PostConstruct method runs. It also binds an interface to a class, makes fresh objects for
 * prototype scope and providers, and puts components on a named scene object. The lifecycle
 * controller's reset and reboot are checked as well.
 */
using NimbleJect;
using UnityEngine;
using Xunit;

/// <summary>
/// The injector's rules, through the bindings of SystemModule and GameModule whose classes are
/// written (the whole modules bind classes not all written yet). A new Injector becomes
/// Injector.Instance, which the engine tests share.
/// </summary>
[Collection("Engine")]
public class NimbleJectTests
{
	private class WrittenModule : Module
	{
		protected override void Configure()
		{
			Bind<LifecycleController>();
			Bind<TimeInfo>();
			Bind<MemoryManager>();
			Bind<CoroutineCreator>();
			Bind<LocalPrefs>();
			Bind<FPS>();
			Bind<IGameContext>().To<GameContext>();
			// The component goes on the scene object with this name; the third test creates that
			// object before building the injector, so the component lands on it.
			Bind<AudioPoolSystem>().ObjectName(AudioPoolSystem.AUDIO_POOL_PREFAB_NAME);
			Install(new PopupModule());
		}
	}

	/// <summary>
	/// A popup whose base class has an injected private field.
	/// </summary>
	private class PopupModule : Module
	{
		protected override void Configure()
		{
			Bind<Popup>();
			// Each Get, direct or through a provider, yields a new Waiter; the second test checks
			// this with NotSame.
			Bind<Waiter>().In(Scope.PROTOTYPE);
		}
	}

	private class Panel
	{
		[Inject]
		private TimeInfo _timeInfo;

		public TimeInfo TimeInfo { get { return _timeInfo; } }
	}

	private class Popup : Panel
	{
		[Inject]
		private Waiter _waiter;
		[Inject]
		private IProvider<Waiter> _waiterProvider;

		public bool FilledAtPostConstruct;

		public Waiter Waiter { get { return _waiter; } }

		public IProvider<Waiter> WaiterProvider { get { return _waiterProvider; } }

		[PostConstruct]
		private void PostConstruct()
		{
			// True only if the base class's injected field and this class's were both set before
			// this method ran.
			FilledAtPostConstruct = TimeInfo != null && _waiter != null;
		}
	}

	[Fact]
	public void ASingletonIsMadeOnceWithItsFieldsFilledBeforePostConstruct()
	{
		Injector injector = new Injector(new WrittenModule());

		Popup popup = injector.Get<Popup>();

		// Getting the same Popup back from Injector.Instance shows the default scope keeps one
		// object.
		Assert.Same(popup, Injector.Instance.Get<Popup>(null, null));
		Assert.Same(injector.Get<TimeInfo>(), popup.TimeInfo);
		Assert.NotNull(popup.Waiter);
		Assert.True(popup.FilledAtPostConstruct);
	}

	[Fact]
	public void ToBindsAnInterfaceAndAPrototypeIsMadeAnewEachTime()
	{
		Injector injector = new Injector(new WrittenModule());

		Assert.IsType<GameContext>(injector.Get<IGameContext>());
		Popup popup = injector.Get<Popup>();
		Assert.NotSame(popup.Waiter, injector.Get<Waiter>());
		Assert.NotSame(popup.WaiterProvider.Get(), popup.WaiterProvider.Get());
	}

	[Fact]
	public void AComponentIsMadeOnTheSceneObjectItsBindingNames()
	{
		EngineHost.Reset();
		GameObject audioPool = new GameObject(AudioPoolSystem.AUDIO_POOL_PREFAB_NAME);
		Injector injector = new Injector(new WrittenModule());

		Assert.Same(audioPool, AudioPoolSystem.Instance.gameObject);
		Assert.Same(injector.Get<CoroutineCreator>(), Object.FindObjectOfType(typeof(CoroutineCreator)));
	}

	[Fact]
	public void BroadcastResetResetsEachLifecycleAwareObjectAndRebootLoadsTheFirstSceneAgain()
	{
		EngineHost.Reset();
		Injector injector = new Injector(new WrittenModule());
		MemoryManager memoryManager = MemoryManager.Instance;
		LifecycleController lifecycle = injector.Get<LifecycleController>();
		FPS fps = FPS.Instance;

		lifecycle.BroadcastReset();
		EngineHost.RunFrame();

		Assert.NotSame(memoryManager, MemoryManager.Instance);
		// Uses == null rather than Assert.Null because a destroyed Unity object equals null only
		// through its overloaded operator.
		Assert.True(fps == null);
		int scenesBuilt = 0;
		// Counts scene builds; cleared after the frame so later tests run without it.
		EngineHost.FirstScene = () => scenesBuilt++;
		injector.Get<LifecycleController>().Reboot();
		EngineHost.RunFrame();
		EngineHost.FirstScene = null;
		Assert.Equal(1, scenesBuilt);
	}
}
