
/// <summary>
/// Abstract base that hands each derived service the injected shared collaborators, such as the
/// error handler, domain, state controller and config, as protected fields.
/// </summary>
public abstract class Service : ILoggable
{
	[Inject]
	protected ServiceErrorHandler _serviceErrorHandler;
	[Inject]
	protected Domain			  _domain;
	[Inject]
	protected StateController	  _stateController;
	[Inject]
	protected Config _config;
	[Inject]
	protected LifecycleController _lifecycleController;
	[Inject]
	protected LocalizationManager _localizationManager;
	[Inject]
	protected MessageManager _messageManager;
	[Inject]
	protected PrototypeSynergyService _synergyProxy;



}
