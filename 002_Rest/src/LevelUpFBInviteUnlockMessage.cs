/*
 * Adds the Facebook invite interstitial setting as a condition on top of the base level check.
 */
using UnityEngine;

public class LevelUpFBInviteUnlockMessage : LevelUpTutorialMessage
{
    public override bool CanBeDisplayed(int playerLevel)
    {
        return Config.Instance.FacebookInviteYourFriendsInterstitialEnabled() && base.CanBeDisplayed(playerLevel);
    }
}
