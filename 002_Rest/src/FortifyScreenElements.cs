using iGUI;
using UnityEngine;

/// <summary>
/// The fortify screen's elements: the roster panel (shared in shape with the other hero screens
/// through IBaseUnitDragPanelElements), the chosen parent hero with its stats, its fortify slots
/// and the paths joining them, and the fortify and cancel buttons.
/// </summary>
public class FortifyScreenElements : Elements, IBaseUnitDragPanelElements
{
	[HideInInspector] public iGUILabel FortifyScreen_TitleLabel;
	[HideInInspector] public iGUILabel FortifyScreen_InstructionsLabel;

	[HideInInspector] public iGUIScrollViewExposedBeforeDraw FortifyScreen_RosterGridView;
	public GridLayout FortifyScreen_Grid;
	public PaginatedGridLayout FortifyScreen_PaginatedGrid;
	public UnitFilterElements FortifyScreen_UnitCategoryFilter;

	[HideInInspector] public iGUIContainer FortifyScreen_ParentContainer;
	[HideInInspector] public iGUIImage FortifyScreen_ParentImage;
	[HideInInspector] public iGUILabel FortifyScreen_ParentNameLabel;
	[HideInInspector] public iGUILabel FortifyScreen_ParentHealthLabel;
	[HideInInspector] public iGUILabel FortifyScreen_ParentPowerLabel;

	[HideInInspector] public iGUIScrollView FortifyScreen_SlotScrollView;
	public GridLayout FortifyScreen_SlotGrid;
	public FortifySlotPathElements FortifyScreen_SlotPaths;

	[HideInInspector] public iGUIButton FortifyScreen_FortifyButton;
	[HideInInspector] public iGUIButton FortifyScreen_CancelButton;

	public GridLayout Grid
	{
		get { return FortifyScreen_Grid; }
	}

	public PaginatedGridLayout PaginatedGrid
	{
		get { return FortifyScreen_PaginatedGrid; }
	}

	public iGUIScrollView RosterScrollView
	{
		get { return FortifyScreen_RosterGridView; }
	}

	public UnitFilterElements UnitCategoryFilter
	{
		get { return FortifyScreen_UnitCategoryFilter; }
	}
}
