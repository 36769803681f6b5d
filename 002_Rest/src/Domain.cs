/*
 * Holds every DomainObject that makes up the game's state and rebuilds them all in
 * Reset(ResetLevel), which is the only place most of them are created. A FULL reset runs from
 * PostConstruct and Reset(). It also rebuilds definitions, localization, settings, device info and
 * tutorial messages. A REAUTH reset keeps those and rebuilds only the player, battle, store, guild
 * and other per-session objects. OnReset fires after each rebuild so that listeners can attach to
 * the new instances. Set methods and two writable properties replace single pieces between resets.
 * Execute runs a caller's action against the domain and logs any exception instead of letting it
 * escape.
 */
using System;
using UnityEngine;

/// <summary>
/// This is the main model for all stateful game data. Its primary job is owning all of the child DomainObjects
/// that represent ok game to operate on the application state.
/// </summary>
public class Domain : ILoggable, ILifecycleAware
{

#pragma warning disable 649
    /// <summary>
    /// Read by Reset when it builds the roster, so it must already be set when PostConstruct runs
    /// the first reset.
    /// </summary>
    [Inject]
    private Config _config;
#pragma warning restore 649

	//===== FIELDS ====================================================================================================
	private AllyListDO _allyListDO;
    /// <summary>
    /// Every field below is replaced with a new instance on each Reset, except three groups: the
    /// ones built only in the FULL branch survive a REAUTH reset, _lastGuildResponseCode is set
    /// back to SUCCESS, and _gearRarityGoldValues is never touched.
    /// </summary>
    private MapDefinitionCollectionDO _nexusMapDefinitionCollectionDO;
    private NexusMapEventCollectionDO _nexusMapEventCollectionDO;
    private FortifyTableDefinitionCollectionDO _fortifyCollectionDO;
    private FortifyBonusCalculatorDO _fortifyBonusCalculatorDO;
    private AuthenticationDO _authenticationDO;
    private LocalizationDO _localizationDO;
    private DeviceInfoDO _deviceInfoDO;
	private SettingsDO _settingsDO;
	private PlayerDO _playerDO;
    private BattleResultDO _battleResultDO;
    private BattleReplayDO _battleReplayDO;
	private BattleHistoryDO _battleHistoryDO;
    private CurrentPVPOpponentDO _currentPVPOpponentDO;
	private UnitDefinitionsDO _unitDefinitionsDO;
	private RuneDefinitionsDO _runeDefinitionsDO;
	private BattleEnvironmentsDO _battleEnvironmentsDO;
    private InterstitialMessagesDO _interstitialMessagesDO;
    private GameEventsDO _gameEventsDO;
    /// <summary>
    /// A second, separate GameEventsDO instance of the same type as _gameEventsDO; the roster is
    /// built against _gameEventsDO only, not this one.
    /// </summary>
    private GameEventsDO _provingGroundsEventsDO;
    private StoreItemsDO _storeItemsDO;
    private PurchasingItemDO _purchasingItemDO;
    private RosterDO _rosterDO;
	private RunesDO _runesDO;
	private GearListDO _gearListDO;
    private SquadCollectionDO _squadCollectionDO;
	private PackContentsDO _packContentsDO;
    private MatchmakingDO _matchmakingDO;
    private LevelingDO _levelingDO;
    private VersionDO _versionDO;
    private LeaderboardDO _leaderboardDO;
    private PVEStatusDO _pveStatusDO;
    private MissionStatusDO _missionStatusDO;
    private SessionDataDO _sessionDataDO;
    private ConsumeProgressionTablesDO _consumeProgressionTablesDO;
	private XpTablesDO _xpTablesDO;
    private NexusKeyDefinitionsDO _nexusKeyDefinitions;
    private PackVoucherDefinitionsDO _packVoucherDefinitions;
    private CurrentPremiumCurrencyTransactionDO _currentPremiumCurrencyTransaction;
    private PackOpenTransitionInfoDO _packOpenTransitionInfoDO;
	private InboxMessagesDO _inboxMessagesDO;
	private TutorialMessagesDO _tutorialMessagesDO;
	private GuildIconListDO _guildIconList;
	private GuildListDO _guildListDO;
	private GuildChatDataDO _guildChatDO;
    /// <summary>
    /// Guild and guild-member rankings are two more LeaderboardDO instances, independent of
    /// _leaderboardDO and of each other.
    /// </summary>
    private LeaderboardDO _guildLeaderboardDO;
    private LeaderboardDO _guildMemberLeaderboardDO;
    /// <summary>
    /// Set to SUCCESS on every reset; between resets it changes only through the
    /// LastGuildResponseCode setter.
    /// </summary>
    private GuildResponseCode _lastGuildResponseCode;
    private GearDefinitionsDO _gearDefinitionsDO;
    /// <summary>
    /// Reset never assigns this, so a value stored through GearRarityGoldValues survives both reset
    /// levels; it stays null until something sets it.
    /// </summary>
    private int[] _gearRarityGoldValues;

	//===== EVENTS ====================================================================================================
    public event Action OnReset
    {
        // Removing before adding means a delegate is subscribed at most once: adding the same
        // handler twice and then removing it once leaves it fully unsubscribed.
        add
        {
            _onReset -= value;
            _onReset += value;
        }
        remove
        {
            // Removing a handler that was never added leaves the list unchanged.
            _onReset -= value;
        }
    }

	//===== PROPERTIES ================================================================================================
	public AllyListDO AllyList													{ get { return _allyListDO; } }
	public MapDefinitionCollectionDO NexusMapDefinitionCollection				{ get { return _nexusMapDefinitionCollectionDO; } }
	public NexusMapEventCollectionDO NexusMapEventCollection					{ get { return _nexusMapEventCollectionDO; } }
    public FortifyTableDefinitionCollectionDO FortifyTableCollection            { get { return _fortifyCollectionDO; } }
    public FortifyBonusCalculatorDO FortifyBonusCalculator                      { get { return _fortifyBonusCalculatorDO; } }
    public AuthenticationDO Authentication                                      { get { return _authenticationDO; } }
    public LocalizationDO Localization                                          { get { return _localizationDO; } }
    public DeviceInfoDO DeviceInfo                                              { get { return _deviceInfoDO; } }
	public SettingsDO Settings                                                  { get { return _settingsDO; } }
    public PlayerDO Player                                                      { get { return _playerDO; } }
	public BattleResultDO BattleResult                                          { get { return _battleResultDO; } }
	public BattleReplayDO BattleReplay 									        { get { return _battleReplayDO; } }
	public BattleHistoryDO BattleHistory                                        { get { return _battleHistoryDO; } }
    public CurrentPVPOpponentDO CurrentPVPOpponent                              { get { return _currentPVPOpponentDO; } }
    public UnitDefinitionsDO UnitDefinitions                                    { get { return _unitDefinitionsDO; } }
    public RuneDefinitionsDO RuneDefinitions                                    { get { return _runeDefinitionsDO; } }
	public BattleEnvironmentsDO BattleEnvironments								{ get { return _battleEnvironmentsDO; } }
    public InterstitialMessagesDO InterstitialMessages                          { get { return _interstitialMessagesDO; } }
    public GameEventsDO GameEvents                                              { get { return _gameEventsDO; } }
    public GameEventsDO ProvingGroundsEventsDO                                  { get { return _provingGroundsEventsDO; } }
    public StoreItemsDO Store                                                   { get { return _storeItemsDO; } }
    public PurchasingItemDO PurchasingItem                                      { get { return _purchasingItemDO; } }
    public RosterDO Roster                                                      { get { return _rosterDO; } }
	public RunesDO Runes														{ get { return _runesDO; } }
	public GearListDO GearList													{ get { return _gearListDO; } }
    public SquadCollectionDO Squads                                             { get { return _squadCollectionDO; } }
	public PackContentsDO PackContents											{ get { return _packContentsDO; } }
    public MatchmakingDO Matchmaking                                            { get { return _matchmakingDO; } }
    public LevelingDO Leveling                                                  { get { return _levelingDO; } }
    public VersionDO Version                                                    { get { return _versionDO; } }
    public LeaderboardDO Leaderboard                                            { get { return _leaderboardDO; } }
    public PVEStatusDO PVEStatus                                                { get { return _pveStatusDO; } }
    public MissionStatusDO MissionStatus                                        { get { return _missionStatusDO; } }
    public SessionDataDO SessionData                                            { get { return _sessionDataDO; } }
    public ConsumeProgressionTablesDO ConsumeProgressionTablesDO                { get { return _consumeProgressionTablesDO; } }
	public XpTablesDO XpTablesDO												{ get { return _xpTablesDO; } }
    public NexusKeyDefinitionsDO NexusKeyDefinitions                            { get { return _nexusKeyDefinitions; } }
    public PackVoucherDefinitionsDO PackVoucherDefinitions                      { get { return _packVoucherDefinitions; } }
    public CurrentPremiumCurrencyTransactionDO CurrentPremiumCurrencyTransaction { get { return _currentPremiumCurrencyTransaction; } }
    public PackOpenTransitionInfoDO PackOpenTransitionInfo                      { get { return _packOpenTransitionInfoDO; } }
	public InboxMessagesDO InboxMessages										{ get { return _inboxMessagesDO; } }
	public TutorialMessagesDO TutorialMessages									{ get { return _tutorialMessagesDO; } }
	public GuildIconListDO GuildIconList										{ get { return _guildIconList; } }
	public GuildListDO GuildListDO												{ get { return _guildListDO; } }
	public GuildChatDataDO GuildChatDO											{ get { return _guildChatDO; } }
    public LeaderboardDO GuildLeaderboard                                       { get { return _guildLeaderboardDO; } }
    public LeaderboardDO GuildMemberLeaderboard                                 { get { return _guildMemberLeaderboardDO; } }
    /// <summary>
    /// Writable from outside; Reset writes SUCCESS back here.
    /// </summary>
    public GuildResponseCode LastGuildResponseCode                              { get { return _lastGuildResponseCode; } set { _lastGuildResponseCode = value; } }
    public GearDefinitionsDO GearDefinitions                                    { get { return _gearDefinitionsDO; } }
    /// <summary>
    /// The getter hands out the stored array itself, so element changes made by one reader are seen
    /// by all others.
    /// </summary>
    public int[] GearRarityGoldValues                                           { get { return _gearRarityGoldValues; } set { _gearRarityGoldValues = value; } }

	//===== PUBLIC METHODS ============================================================================================
    public void SetAuthenticationDO(AuthenticationDO authenticationDO)
    {
        // Swaps in a caller-built instance without firing OnReset; handlers attached to the old
        // object's OnChange stay on that old object.
        _authenticationDO = authenticationDO;
    }

    public void SetLevelingDO(LevelingDO levelingDO)
    {
        _levelingDO = levelingDO;
    }

    public void SetCurrentPremiumCurrencyTransactionDO(CurrentPremiumCurrencyTransactionDO transaction)
    {
        _currentPremiumCurrencyTransaction = transaction;
    }

    public void SetBattleResultDO(BattleResultDO battleResult)
    {
        // Pairs with ResetBattleResult: after that call the property is null until this method or
        // a Reset assigns a new object.
        _battleResultDO = battleResult;
    }

	[PostConstruct]
	private void PostConstruct()
	{
		// Running a full reset here gives every DomainObject-typed property an instance as soon as
		// injection completes.
		Reset (ResetLevel.FULL);
	}

    public void Reset()
    {
        Reset(ResetLevel.FULL);
    }

    public void ResetBattleResult()
    {
        // Unlike Reset, this leaves BattleResult null rather than empty, so its readers have to
        // handle null afterwards.
        _battleResultDO = null;
    }

    public void ResetForReauth()
    {
        // REAUTH rebuilds only the objects created before the FULL branch; definition, settings
        // and localization data loaded earlier stay in place.
        Reset(ResetLevel.REAUTH);
    }

	/// <summary>
	/// Recreates the model objects. A standard reset also recreates the definition and settings data.
	/// </summary>
	/// <param name="resetLevel">How much of the state to recreate</param>
    public void Reset(ResetLevel resetLevel)
    {
        this.Log("Reset(" + resetLevel + ")");
        _allyListDO = new AllyListDO();
        _authenticationDO = new AuthenticationDO();
		_playerDO = new PlayerDO();
        _battleResultDO = new BattleResultDO();
        _battleReplayDO = new BattleReplayDO();
		_battleHistoryDO = new BattleHistoryDO();
        _currentPVPOpponentDO = new CurrentPVPOpponentDO();
		_interstitialMessagesDO = new InterstitialMessagesDO();
        _gameEventsDO = new GameEventsDO();
        _provingGroundsEventsDO = new GameEventsDO();
        _storeItemsDO = new StoreItemsDO();
        _purchasingItemDO = new PurchasingItemDO();
        // Built after _gameEventsDO because it receives that instance; moving this line above it
        // would hand the roster the previous reset's object (or null on the first reset). It also
        // needs the injected _config.
        _rosterDO = new RosterDO(_gameEventsDO, _config);

		_runesDO = new RunesDO();
		_gearListDO = new GearListDO();
        // The squad collection receives the player object created a few lines up, so _playerDO
        // must be assigned before this line.
        _squadCollectionDO = new SquadCollectionDO(_playerDO);
		_packContentsDO = new PackContentsDO();
        _matchmakingDO = new MatchmakingDO();
        _levelingDO = new LevelingDO();
        _leaderboardDO = new LeaderboardDO();
        _pveStatusDO = new PVEStatusDO();
        _currentPremiumCurrencyTransaction = new CurrentPremiumCurrencyTransactionDO();
        _missionStatusDO = new MissionStatusDO();
        _sessionDataDO = new SessionDataDO();
        _packOpenTransitionInfoDO = new PackOpenTransitionInfoDO();
        _consumeProgressionTablesDO = new ConsumeProgressionTablesDO();
		_xpTablesDO = new XpTablesDO();
		_inboxMessagesDO = new InboxMessagesDO();
		_nexusMapEventCollectionDO = new NexusMapEventCollectionDO();
		_guildListDO = new GuildListDO();
		_guildChatDO = new GuildChatDataDO();
        _guildLeaderboardDO = new LeaderboardDO();
        _guildMemberLeaderboardDO = new LeaderboardDO();
        _lastGuildResponseCode = GuildResponseCode.SUCCESS;
		// Only a full reset replaces the definition tables; for example, unit definitions loaded
		// once stay available after a REAUTH reset.
		if (resetLevel == ResetLevel.FULL)
		{
			_tutorialMessagesDO = new TutorialMessagesDO();
			_localizationDO = new LocalizationDO();
            // Pulls TimeInfo from the global injector at reset time rather than from an injected
            // field.
            _deviceInfoDO = new DeviceInfoDO(Injector.Instance.Get<TimeInfo>(null, null));
			_settingsDO = new SettingsDO();
			_unitDefinitionsDO = new UnitDefinitionsDO();
			_runeDefinitionsDO = new RuneDefinitionsDO();
            _nexusKeyDefinitions = new NexusKeyDefinitionsDO();
            _packVoucherDefinitions = new PackVoucherDefinitionsDO();
			_battleEnvironmentsDO = new BattleEnvironmentsDO();
			_versionDO = new VersionDO();
            _fortifyBonusCalculatorDO = new FortifyBonusCalculatorDO();
            _fortifyCollectionDO = new FortifyTableDefinitionCollectionDO();
            _nexusMapDefinitionCollectionDO = new MapDefinitionCollectionDO();
			_guildIconList = new GuildIconListDO();
            _gearDefinitionsDO = new GearDefinitionsDO();
		}
		
		// Raised only after every field has been replaced, so handlers read the new instances; the
		// null check covers the case with no subscribers.
		if(_onReset != null)
		{
			_onReset();
		}
    }

    private event Action _onReset;

	//===== PUBLIC METHODS ============================================================================================
    public void Execute(Action<Domain> action)
    {
        // A null action is ignored without logging.
        if (action == null)
        {
            return;
        }
        // Any exception thrown by the action is caught and logged here, so callers never see it
        // and cannot tell from the call that it failed.
        try
        {
            action(this);
        }
        catch (System.Exception e)
        {
            this.LogError("Execute() exception on action '" + action + "': " + e.ToString());
        }
    }

    /// <summary>
    /// Same as the overload above, for an action that does not take the domain as an argument.
    /// </summary>
    public void Execute(Action action)
    {
        if (action == null)
        {
            return;
        }
        try
        {
            action();
        }
        catch (Exception e)
        {
            this.LogError("Execute() exception on action '" + action + "': " + e.ToString());
        }
    }
}
