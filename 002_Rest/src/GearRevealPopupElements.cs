/*
 * Holds the gear reveal popup's widgets and a serializable helper that maps indices to reward
 * positions; Shutdown stops every coroutine running on this component before the base shutdown
 * runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using iGUI;


/// <summary>
/// The iGUI elements for the gear reveal popup.
/// </summary>
public class GearRevealPopupElements : Elements, ILoggable {

  [HideInInspector]
  public iGUIContainer PopupShapeContainer;

  [HideInInspector]
  public iGUILabel TitleLabel;

  [HideInInspector]
  public iGUIScrollView GearScrollArea;

  // Holds the aspect ratio object that will be filled with the rewards.
  [HideInInspector]
  public iGUIContainer GearAspectContainer;

  private const float NAVIGATION_FADE_IN_TIME_IN_SECONDS = 1.0f;

  [HideInInspector]
  public iGUIContainer NavigationContainerNoChaser;

  [HideInInspector]
  public iGUIContainer NavigationContainerWonChaserTBD;

  [HideInInspector]
  public iGUIButton BuyAnotherButton;

  [HideInInspector]
  public iGUIButton DoneNextButton;

  [HideInInspector]
  public iGUILabel InstructionsLabel;

  [HideInInspector]
  public iGUIContainer GearDetailsContainer;

  [HideInInspector]
  public iGUIContainer GearDetailsPositioningContainer;

  [HideInInspector]
  public iGUIButton DismissGearDetailsButton;

  /// <summary>
  /// Serializable so Unity can serialize it where it is used. GetRewardPosition returns 0 for any
  /// index outside rewardPositions, so index 3 with three entries gives 0.
  /// </summary>
  [Serializable]
  public class RewardPositionHelper {
    public List<float> rewardPositions;
    public int numberOfRewardTypes = 1;

    public float GetRewardPosition(int index) {
      if (index >= 0 && index < rewardPositions.Count) {
        return rewardPositions[index];
      }
      return 0.0f;
    }
  }

  /// <summary>
  /// Coroutines are stopped first so none keeps running against widgets torn down by the base
  /// shutdown.
  /// </summary>
  public override void Shutdown() {
    StopAllCoroutines();
    base.Shutdown();
  }
}
