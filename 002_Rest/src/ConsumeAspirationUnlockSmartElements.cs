/*
 * Shows one aspiration unlock with its name, its icon and the consume XP it needs. A check mark
 * appears once current XP reaches the threshold. Otherwise the threshold is shown, in green when
 * the pending extra XP would reach it.
 */
using UnityEngine;
using iGUI;

public class ConsumeAspirationUnlockSmartElements : Elements, ILoggable
{
    [HideInInspector]
    public iGUIImage AspirationUnlockIcon;
    [HideInInspector]
    public iGUILabel AspirationUnlockNameLabel;
    [HideInInspector]
    public iGUIImage AspirationUnlockCheckedIcon;
    [HideInInspector]
    public iGUILabel AspirationRequiredConsumeXPLabel;

    private int _xpThreshold;
    private int _currentConsumeXP;
    private int _additionalConsumeXP;

    /// <summary>
    /// Any earlier pending XP is reset to zero.
    /// </summary>
    public void Configure(Texture unlockTexture, string unlockName, int xpForConsumeLevel, int currentConsumeXP)
    {
        _xpThreshold = xpForConsumeLevel;
        _currentConsumeXP = currentConsumeXP;
        _additionalConsumeXP = 0;
        AspirationUnlockIcon.image = unlockTexture;
        AspirationUnlockNameLabel.label.text = unlockName;
        RedrawUnlockXP();
    }

    public void OnConsumeXPChanged(int unitsCurrentConsumeXP, int additionalConsumeXP)
    {
        _currentConsumeXP = unitsCurrentConsumeXP;
        _additionalConsumeXP = additionalConsumeXP;
        RedrawUnlockXP();
    }

    /// <summary>
    /// With threshold 500 and current 300, extra 250 gives 550, so "500" is shown in green, while
    /// extra 100 leaves it plain. Current 500 hides the label and shows the check mark. The green
    /// uses a rich-text colour tag in the label.
    /// </summary>
    private void RedrawUnlockXP()
    {
        if (_currentConsumeXP >= _xpThreshold)
        {
            AspirationRequiredConsumeXPLabel.enabled = false;
            AspirationUnlockCheckedIcon.enabled      = true;
        }
        else
        {
            AspirationRequiredConsumeXPLabel.enabled = true;
            AspirationUnlockCheckedIcon.enabled      = false;

            if (_currentConsumeXP + _additionalConsumeXP >= _xpThreshold)
            {
                AspirationRequiredConsumeXPLabel.label.text = "<color=green>" + _xpThreshold.ToString() + "</color>";
            }
            else
            {
                AspirationRequiredConsumeXPLabel.label.text = _xpThreshold.ToString();
            }
        }
    }
}
