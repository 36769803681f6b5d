/*
 * Screen state that pairs with LeaderboardKingOfTheHillScreenView.
 */
using UnityEngine;

public class LeaderboardKingOfTheHillScreenState : ScreenState<LeaderboardKingOfTheHillScreenView> 
{

}
