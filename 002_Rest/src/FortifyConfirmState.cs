/*
 * Screen state that links the state controller to FortifyConfirmView and adds no behaviour.
 */
using UnityEngine;

public class FortifyConfirmState : ScreenState<FortifyConfirmView>
{

}
