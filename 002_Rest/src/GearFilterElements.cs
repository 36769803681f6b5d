using System;
using iGUI;
using UnityEngine;

/// <summary>
/// The gear list's category filter: each button carries a GearCategoryButtonFilter naming its
/// category (and setting its label). A click selects that category and tells the screen.
/// </summary>
public class GearFilterElements : Elements
{
	[HideInInspector] public GearCategoryButtonFilter[] FilterButtons;

	/// <summary>
	/// Called with the newly selected category.
	/// </summary>
	public Action<GearCategories> FilterChanged;

	private GearCategories _selectedCategory = GearCategories.ALL_GEAR;

	public GearCategories SelectedCategory
	{
		get { return _selectedCategory; }
	}

	private void Awake()
	{
		foreach (GearCategoryButtonFilter filter in FilterButtons)
		{
			filter.GetComponent<iGUIButton>().clickUpCallback = OnFilterButtonClicked;
		}
	}

	/// <summary>
	/// Marks the category's button as the active one, without telling the screen.
	/// </summary>
	public void SelectCategory(GearCategories category)
	{
		_selectedCategory = category;
		foreach (GearCategoryButtonFilter filter in FilterButtons)
		{
			filter.GetComponent<iGUIButton>().passive = filter.GearFilterType == category;
		}
	}

	private void OnFilterButtonClicked(iGUIElement caller)
	{
		GearCategoryButtonFilter filter = caller.GetComponent<GearCategoryButtonFilter>();
		if (filter == null || filter.GearFilterType == _selectedCategory)
		{
			return;
		}

		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectCategory(filter.GearFilterType);
		if (FilterChanged != null)
		{
			FilterChanged(_selectedCategory);
		}
	}
}
