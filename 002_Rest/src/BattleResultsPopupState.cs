/// <summary>
/// Popup state bound to BattleResultsPopupView: the results and rewards of a battle.
/// </summary>
public class BattleResultsPopupState : PopupState<BattleResultsPopupView>
{
}
