/*
 * Holds references to the formation editing screen's widgets. These cover the unit roster grid
 * with paging and filtering, and a gear inventory panel with its own grid, filter and details
 * view. They also cover bonus displays, squad views and navigation buttons. It satisfies
 * IBaseUnitDragPanelElements the same way the training screen does, returning its prefixed roster
 * fields through the interface's property names, so shared roster drag code can drive this screen
 * too. It has no Awake or other logic, so every field holds only what the scene or other code
 * assigns.
 */
using iGUI;
using UnityEngine;

public class EditFormationScreenElements : Elements, IBaseUnitDragPanelElements
{
    [HideInInspector] public iGUIContainer RosterSide;

    [HideInInspector]
    public iGUIScrollViewExposedBeforeDraw EditFormationRosterGridView;
    public GridLayout EditFormation_Grid;
    public PaginatedGridLayout EditFormation_PaginatedGrid;
    public UnitFilterElements EditFormation_UnitCategoryFilter;

    #region GEAR integration
    /// <summary>
    /// The gear panel has its own scroll view, grids and filter, separate from the unit roster
    /// fields above, and none of them are reachable through the interface properties.
    /// </summary>
    public iGUIContainer EditFormation_GearPanel;
    public iGUIScrollViewExposedBeforeDraw EditFormation_GearGridView;
    public PaginatedGridLayout EditFormation_GearPaginatedGrid;
    public GridLayout EditFormation_GearGrid;
    public GearFilterElements EditFormation_GearCategoryFilter;
    /// <summary>
    /// Only the gear page buttons are hidden from the inspector in this region; the rest of the
    /// gear widgets are visible there.
    /// </summary>
    [HideInInspector] public iGUIButton EditFormation_GearPrevPageButton;
    [HideInInspector] public iGUIButton EditFormation_GearNextPageButton;

    public iGUIContainer EditFormation_GearDetailsPanel;
    public iGUILabel EditFormation_GearDetailTitle;
    public iGUILabel EditFormation_GearRarityText;
    public iGUILabel EditFormation_GearGroupText;
    public iGUILabel EditFormation_GearDetailText;
    public iGUIButton EditFormation_EquipButton;
    public iGUIButton EditFormation_SellButton;
    public iGUIButton EditFormation_GearInventoryButton;
    public iGUIButton EditFormation_GearInventorySortButton;
    public iGUIButton EditFormation_GearStoreButton;
    public iGUIContainer EditFormation_GearDescriptionContainer;
    public iGUIButton EditFormation_GearHeroButton;
    public iGUILabel EditFormation_GearInfoText;
    public iGUILabel EditFormation_NoGearText;
    public iGUILabel EditFormation_NoHeroText;
    public iGUIButton EditFormation_GearDetailsClose;
    #endregion // GEAR

    [HideInInspector]
    public iGUIContainer InstructionsContainer;
    [HideInInspector] public iGUILabel InstructionsLabel;
    [HideInInspector] public iGUILabel TitleLabel;
    [HideInInspector] public iGUIImage TitleIcon;
    [HideInInspector] public iGUIButton EditFormationQuestButton;
    [HideInInspector] public iGUIButton EditFormationBattleButton;
    [HideInInspector] public iGUIImage EditFormationActiveImage;
    [HideInInspector] public iGUIContainer HeroesNavButtonContainer;
    [HideInInspector] public iGUIContainer RowBonusContainer;
    [HideInInspector] public iGUIImage RowBonusBgImage;
    [HideInInspector] public iGUILabel RowBonusDescLabel;
    [HideInInspector] public iGUILabel RowBonusAmountLabel;
    [HideInInspector] public iGUIContainer FactionBonusContainer;
    [HideInInspector] public iGUIImage FactionBonusBgImage;
    [HideInInspector] public iGUILabel FactionBonusDescLabel;
    [HideInInspector] public iGUILabel FactionBonusAmountLabel;
    [HideInInspector] public iGUIContainer FactionIncrementalBonusContainer;
    [HideInInspector] public iGUIImage FactionIncrementalBonusBgImage;    
    [HideInInspector] public iGUILabel FactionIncrementalBonusLabel;
    [HideInInspector] public iGUIButton InfoButton;
    [HideInInspector] public iGUIButton StoreButton;
    [HideInInspector] public iGUILabel TapForInfoLabel;
    /// <summary>
    /// Squad views are typed components rather than raw iGUI widgets, and they stay visible in the
    /// inspector.
    /// </summary>
    public SquadCollectionView SquadCollectionView;
    public SquadCollectionHighlightView SquadCollectionHighlightView;

    [HideInInspector] public iGUIContainer EditFormation_UnitDetailsContainer;
    [HideInInspector] public iGUIButton EditFormation_UnitDetailsCloseButton;

    public GridLayout Grid
    {
        get { return EditFormation_Grid; }
    }

    /// <summary>
    /// Hands the scroll view subtype out as the base iGUIScrollView that the interface asks for.
    /// </summary>
    public iGUIScrollView RosterScrollView
    {
        get { return EditFormationRosterGridView; }
    }

    public PaginatedGridLayout PaginatedGrid
    {
        get { return EditFormation_PaginatedGrid; }
    }

    public UnitFilterElements UnitCategoryFilter
    {
        get { return EditFormation_UnitCategoryFilter; }
    }

    /// <summary>
    /// Plain public floats that can be set in the inspector or by other code; nothing in this class
    /// reads them.
    /// </summary>
    public float GearList_DetailsPanelTop;
    public float GearList_DetailsPanelHeight;
}
