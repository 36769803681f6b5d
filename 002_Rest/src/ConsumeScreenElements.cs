/*
 * Holds references to the unit training screen's widgets: bonus descriptions, current and preview
 * XP bars, the roster grid with paging and filtering, the action and navigation buttons, and two
 * placements for the aspirational unlock window. It satisfies IBaseUnitDragPanelElements by
 * returning its prefixed grid, paginated grid, scroll view and filter fields through the
 * interface's property names, so shared roster drag code works on this screen.
 * GetPlacementForConsumePhase picks one of the two placements by phase. Awake builds the
 * ActionButtons enabler from the action buttons container, so that container must be assigned
 * before Unity wakes the object, and any Enabler set in the inspector is replaced.
 */
using System;
using iGUI;
using UnityEngine;

public class ConsumeScreenElements : Elements, ILoggable, IBaseUnitDragPanelElements
{
    /// <summary>
    /// Serializable lets Unity save this nested class's fields as part of each field that holds it,
    /// so the two placements below can be filled in the inspector.
    /// </summary>
    [Serializable]
    public class AspirationalUnlockWindowPlacement
    {
        //container and position of AspirationalUnlockingWindow in ConsumeScreenPreview layout and ConsumeScreenCelebration layout
        public iGUIContainer Container;
        public Vector2 PositionInContainer;
    }

    /// <summary>
    /// Selects which of the two stored placements GetPlacementForConsumePhase returns.
    /// </summary>
    public enum AspirationalUnlockWindowPlacementPhase
    {
        Preview,
        Celebration
    };

    [HideInInspector] public iGUIContainer ConsumeScreen_MainTrainingContainer;

    [HideInInspector] public iGUIContainer ConsumeScreen_CallToActionContainer;
    [HideInInspector] public iGUILabel ConsumeScreen_callToActionText;

    [HideInInspector] public iGUIContainer HeroesNavButtonContainer;

    [HideInInspector] public iGUIContainer ConsumeScreen_BonusContainer;
    [HideInInspector] public iGUIContainer ConsumeScreen_TierBonusContainer;
    [HideInInspector] public iGUIContainer ConsumeScreen_FactionBonusContainer;
    [HideInInspector] public iGUIContainer ConsumeScreen_CombineBonus_Container;
    [HideInInspector] public iGUIImage ConsumeScreen_FactionBonusIconImage;
    [HideInInspector] public iGUILabel ConsumeScreen_XpBonusDescLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_XpTierBonusDescLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_XpFactionBonusDescLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_XpCombineBonusDescLabel;

    [HideInInspector] public iGUILabel ConsumeScreen_MaxedLevel;

    [HideInInspector] public iGUIContainer ConsumeScreen_StatPreviewContainer;
    [HideInInspector] public iGUIContainer ConsumeScreen_xpDataContainer;
    [HideInInspector] public iGUICGProgressBar ConsumeScreen_newXpBar;
    [HideInInspector] public iGUICGProgressBar ConsumeScreen_oldXpBar;
    [HideInInspector] public iGUILabel ConsumeScreen_xpMaxedOutLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_consumeLevelLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_levelXpIncreasedLabel;
    [HideInInspector] public iGUIContainer ConsumeScreen_previewDataContainer;
    [HideInInspector] public iGUIContainer ConsumeScreen_previewBarsContainer;
    [HideInInspector] public iGUICGProgressBar ConsumeScreen_previewNewXpBar;
    [HideInInspector] public iGUICGProgressBar ConsumeScreen_previewOldXpBar;
    [HideInInspector] public iGUICGProgressBar ConsumeScreen_previewNewConsumeXpBar;
    [HideInInspector] public iGUICGProgressBar ConsumeScreen_previewOldConsumeXpBar;
    [HideInInspector] public iGUIImage ConsumeScreen_previewBarIcon;
    [HideInInspector] public iGUIImage ConsumeScreen_postConsumeMeterIcon;
    [HideInInspector] public iGUILabel ConsumeScreen_previewConsumeUnlockLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_UnitNameLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_XPLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_ProgressLabel;
    [HideInInspector] public iGUILabel ConsumeScreen_previewConsumeUnlockAmountLabel;

    [HideInInspector] public iGUIContainer ConsumeScreen_RosterSide;
    [HideInInspector] public iGUIContainer ConsumeScreen_RosterContainer;
    [HideInInspector] public iGUIButton ConsumeScreen_ReverseSortButton;
    /// <summary>
    /// Declared with the scroll view subtype but handed out as the base iGUIScrollView through
    /// RosterScrollView.
    /// </summary>
    [HideInInspector] public iGUIScrollViewExposedBeforeDraw ConsumeScreen_TrainingRosterGridView;
    public GridLayout ConsumeScreen_Grid;
    public PaginatedGridLayout ConsumeScreen_PaginatedGrid;
    public UnitFilterElements ConsumeScreen_UnitCategoryFilter;
    [HideInInspector] public iGUIButton ConsumeScreen_LoadNext;
    [HideInInspector] public iGUIButton ConsumeScreen_LoadPrevious;

    [HideInInspector] public iGUIContainer ConsumeScreen_ActionButtonsContainer;
    [HideInInspector] public iGUIButton ConsumeScreen_trainButton;
    [HideInInspector] public iGUIButton ConsumeScreen_trainMultipleButton;
    [HideInInspector] public iGUIButton ConsumeScreen_CancelButton;
    /// <summary>
    /// Not hidden from the inspector, yet Awake overwrites it, so any value assigned there does not
    /// survive.
    /// </summary>
    public Enabler ActionButtons;

    [HideInInspector] public iGUILabel ConsumeScreen_TitleLabel;
    [HideInInspector] public iGUIImage ConsumeScreen_TitleIcon;

    [HideInInspector] public iGUIContainer ConsumeScreen_ScreenButtonContainer;


    [HideInInspector] public iGUIContainer ConsumeScreen_TrainSuccessContainer;
    [HideInInspector] public iGUIButton ConsumeScreen_TrainingAgainButton;
    [HideInInspector] public iGUIButton ConsumeScreen_TrainingHeroesButton;
    [HideInInspector] public iGUIButton ConsumeScreen_TrainingPVEButton;
    [HideInInspector] public iGUIButton ConsumeScreen_TrainingPVPButton;
    [HideInInspector] public iGUIImage ConsumeScreen_TrainingActiveImage;


    [HideInInspector] public iGUIButton ConsumeScreen_InfoButton;
    [HideInInspector] public iGUIButton ConsumeScreen_StoreButton;
    [HideInInspector] public iGUILabel ConsumeScreen_TapForInfoLabel;
    [HideInInspector] public iGUIContainer ConsumeScreen_UnitDetailsContainer;
    [HideInInspector] public iGUIButton ConsumeScreen_UnitDetailsCloseButton;
    [HideInInspector] public iGUIProgressBar ConsumeScreen_XpBarElement;
    [HideInInspector] public iGUILabel ConsumeScreen_LevelLabel;

    [HideInInspector] public iGUIToggleButton ConsumeScreen_ViewAllButtonPreview;
    [HideInInspector] public iGUIToggleButton ConsumeScreen_ViewAllButtonCelebration;

    /// <summary>
    /// These are class instances, so GetPlacementForConsumePhase hands out references and a caller
    /// changing a returned placement changes the stored one.
    /// </summary>
    public AspirationalUnlockWindowPlacement AspirationalWindowPreviewPlacement;
    public AspirationalUnlockWindowPlacement AspirationalWindowCelebrationPlacement;

    /// <summary>
    /// These four properties map the interface's names onto this screen's prefixed fields; they
    /// return whatever the fields hold, including null if a field was never assigned.
    /// </summary>
    public GridLayout Grid
    {
        get { return ConsumeScreen_Grid; }
    }

    public PaginatedGridLayout PaginatedGrid
    {
        get { return ConsumeScreen_PaginatedGrid; }
    }

    public iGUIScrollView RosterScrollView
    {
        get { return ConsumeScreen_TrainingRosterGridView; }   
    }

    public UnitFilterElements UnitCategoryFilter
    {
        get { return ConsumeScreen_UnitCategoryFilter; }
    }

    /// <summary>
    /// Example: Preview returns AspirationalWindowPreviewPlacement and Celebration returns
    /// AspirationalWindowCelebrationPlacement. Any other value, such as an integer cast to the
    /// enum, logs an error naming the phase and returns null, so callers must handle a null
    /// placement.
    /// </summary>
    public AspirationalUnlockWindowPlacement GetPlacementForConsumePhase( AspirationalUnlockWindowPlacementPhase phase )
    {
        switch ( phase )
        {
            case AspirationalUnlockWindowPlacementPhase.Preview:
                return AspirationalWindowPreviewPlacement;
            case AspirationalUnlockWindowPlacementPhase.Celebration:
                return AspirationalWindowCelebrationPlacement;

            default:
                this.LogError( "When retrieving aspirational window placement, we encountered an unknown phase: " + phase );
                return null;
        }
    }



    /// <summary>
    /// Unity calls this once when the object is loaded, before its Start, so ActionButtons is set
    /// up before later code on the screen uses it.
    /// </summary>
    private void Awake()
    {
        ActionButtons = new Enabler(ConsumeScreen_ActionButtonsContainer);
    }
}
