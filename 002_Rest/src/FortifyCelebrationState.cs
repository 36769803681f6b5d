/*
 * Screen state that links the state controller to FortifyCelebrationView and adds no behaviour.
 */
using UnityEngine;

public class FortifyCelebrationState : ScreenState<FortifyCelebrationView>
{

}
