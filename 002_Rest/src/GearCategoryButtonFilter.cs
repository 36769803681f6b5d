/*
 * When the object also has an iGUIButton, Awake sets the button label to localized text for
 * GearFilterType. ALL_GEAR and EQUIPPABLE use their own keys, and any other category builds the
 * key "ROSTER_FILTER_" plus the enum value's name. An object without a button is left untouched.
 */
using System;
using iGUI;
using UnityEngine;

public class GearCategoryButtonFilter : MonoBehaviour
{
    public GearCategories GearFilterType;

    private void Awake()
    {
        iGUIButton button = gameObject.GetComponent<iGUIButton>();
        if (button == null)
        {
            return;
        }
        String title;

        switch (GearFilterType)
        {
            case GearCategories.ALL_GEAR:
                title = LocalizationManager.Instance.Localize("GEAR_FILTER_ALL_TITLE");
                break;
            case GearCategories.EQUIPPABLE:
                title = LocalizationManager.Instance.Localize("GEAR_FILTER_EQUIPPABLE_TITLE");
                break;
            default:
                title = LocalizationManager.Instance.Localize("ROSTER_FILTER_" + GearFilterType);
                break;
        }

        button.label.text = title;
    }
}
