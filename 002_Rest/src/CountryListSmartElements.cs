/*
 * Holds the button and label references for one country list entry.
 */
using UnityEngine;
using iGUI;

public class CountryListSmartElements : Elements
{
    public iGUIButton CountryButton;
    public iGUILabel  CountryLabel;
}
