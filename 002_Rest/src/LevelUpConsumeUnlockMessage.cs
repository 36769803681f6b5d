/*
 * Sets Level to the player's consume unlock level and hides skip before running the base check.
 */
using UnityEngine;

public class LevelUpConsumeUnlockMessage : LevelUpTutorialMessage
{
  public override bool CanBeDisplayed(int playerLevel)
  {
    Level = _domain.Player.ConsumeFeatureUnlockLevel;
    HideSkipButton = true;
    return base.CanBeDisplayed (playerLevel);
  }
}
