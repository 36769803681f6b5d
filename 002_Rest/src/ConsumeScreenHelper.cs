/// <summary>
/// Ways into the consume screen from the rest of the game.
/// </summary>
public class ConsumeScreenHelper
{
	private const string ROSTER_FULL_TITLE_KEY = "ROSTER_FULL_TITLE";
	private const string ROSTER_FULL_MESSAGE_KEY = "ROSTER_FULL_MESSAGE";
	private const string ROSTER_FULL_CONSUME_KEY = "ROSTER_FULL_CONSUME";

	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LocalizationManager _localizationManager;
	[Inject]
	private StateController _stateController;

	/// <summary>
	/// Tells the player the roster has no room for more units and offers to consume units to make
	/// room.
	/// </summary>
	public void RosterFullMessage()
	{
		_messageManager.ShowConfirmMessage(
			_localizationManager.Localize(ROSTER_FULL_TITLE_KEY),
			_localizationManager.Localize(ROSTER_FULL_MESSAGE_KEY),
			() => _stateController.EnterState<ConsumeScreenState>(),
			null,
			ROSTER_FULL_CONSUME_KEY);
	}
}
