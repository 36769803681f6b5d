/*
 * The display check always returns false, so this message never shows.
 */
using UnityEngine;

public class LevelUpOldConsumeUnlockMessage : LevelUpTutorialMessage
{
  public override bool CanBeDisplayed(int playerLevel)
  {
    return false;
  }
}
