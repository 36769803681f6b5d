using NimbleJect;
using Xunit;

/// <summary>
/// The injector's rules, through a small module of the program's classes (the program's own
/// modules bind classes that are not all written yet). A new Injector becomes Injector.Instance,
/// which other engine tests use too.
/// </summary>
[Collection("Engine")]
public class NimbleJectTests
{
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
			FilledAtPostConstruct = TimeInfo != null && _waiter != null;
		}
	}

	private class TestModule : Module
	{
		protected override void Configure()
		{
			Bind<TimeInfo>();
			Bind<Waiter>().In(Scope.PROTOTYPE);
			Bind<ILifecycleAware>().To<TimeTracker>();
			Install(new PopupModule());
		}
	}

	private class PopupModule : Module
	{
		protected override void Configure()
		{
			Bind<Popup>();
		}
	}

	[Fact]
	public void ASingletonIsMadeOnceWithItsFieldsFilledBeforePostConstruct()
	{
		Injector injector = new Injector(new TestModule());

		Popup popup = injector.Get<Popup>();

		Assert.Same(popup, Injector.Instance.Get<Popup>(null, null));
		Assert.Same(injector.Get<TimeInfo>(), popup.TimeInfo);
		Assert.NotNull(popup.Waiter);
		Assert.True(popup.FilledAtPostConstruct);
	}

	[Fact]
	public void ToBindsAnInterfaceAndAPrototypeIsMadeAnewEachTime()
	{
		Injector injector = new Injector(new TestModule());

		Assert.IsType<TimeTracker>(injector.Get<ILifecycleAware>());
		Popup popup = injector.Get<Popup>();
		Assert.NotSame(popup.Waiter, injector.Get<Waiter>());
		Assert.NotSame(popup.WaiterProvider.Get(), popup.WaiterProvider.Get());
	}
}
