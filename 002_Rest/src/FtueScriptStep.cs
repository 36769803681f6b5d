using UnityEngine;

/// <summary>
/// This is the only component required to build an ftue script.  Attaching these GameObjects to a script collection node in the scene will allow
/// your step to kick in and stop the input dispatcher from moving onto the next state until the signal is received.
/// </summary>
public class FtueScriptStep : MonoBehaviour
{
    /// <summary>
    /// Step values are floats, so a new step can be slotted between two existing ones without
    /// renumbering.
    /// </summary>
    public float Step;
    public FtueSignals RequiredSignal;
    public FtueScriptEvents ScriptStepEvent;
    /// <summary>
    /// These string fields default to empty rather than null.
    /// </summary>
    public string LocalizedString = string.Empty;
    public FtueTextBarLocation TextBarLocation;
    public HostTypes GuideType;
    /// <summary>
    /// The guide defaults to a large host on the left; ShowContinueButton also defaults on.
    /// </summary>
    public bool GuideOnLeft = true;
    public HostSizes GuideSize = HostSizes.Large;
    public ExtraIcons ExtraIcon;
    public bool ForceAddScrim;
    public FtueHighlightedElements HighlightedElement;
    public ArrowDirections HighlightArrowDirection;

    public bool ShowDragArrow;
    public RarityEnum DragArrowStartUnitType;
    public RarityEnum DragArrowStartUnitTypeChild;
    public ConsumeUnitType consumeUnitType;
    public DragArrowStartItemTypes DragArrowStartItemType;

    public bool ElementIsRequiredButton;
    public FtueSpecialActions SpecialAction;
    public bool AwardGiantUnit;
    public bool PreventBattleFromStarting; // This will prevent battle from starting until the next state is reached. This lets the user set up how ever they want before deciding to start the battle.
    public bool AllowUserInputBeforeThisState = false; // Allows the user to place units or cast spells before this state is reached.
    public FtueHighlightUnits HighlightUnits;
    public FtueHiddenElements HiddenElement; // Will hide 1 or more UI elements
    public int PvEMapNodeStep;
    public string PvEMapID = string.Empty;

    public bool ShowContinueButton = true;

    /// <summary>
    /// UpdateRestorePointForServer and UseThisStepAsRestorePoint are separate flags and can be set
    /// independently.
    /// </summary>
    public bool UpdateRestorePointForServer;
    public bool UseThisStepAsRestorePoint;
    public MockStorePurchaseHelper.MockStoreMode SetMockStoreMode;
    public FtueFunnelStart FunnelStart;
    public FtueFunnelEnd FunnelEnd;

    public bool AwardAllyLink;
}
