/*
 * Sets Level to the player's fortify unlock level and hides skip before running the base check.
 */
using UnityEngine;

public class LevelUpFortifyUnlockMessage : LevelUpTutorialMessage
{
  public override bool CanBeDisplayed(int playerLevel)
  {
    Level = _domain.Player.FortifyFeatureUnlockLevel;
    HideSkipButton = true;
    return base.CanBeDisplayed( playerLevel );
  }
}
