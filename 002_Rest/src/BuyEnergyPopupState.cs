/*
 * Popup state that hosts BuyEnergyPopupView, with no behavior of its own.
 */
using UnityEngine;

public class BuyEnergyPopupState : PopupState<BuyEnergyPopupView>
{
}
