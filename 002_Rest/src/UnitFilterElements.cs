using System;
using iGUI;
using UnityEngine;

/// <summary>
/// The roster's category filter: one button per category (FilterButtons and FilterCategories pair
/// by index). A click selects the button's category and tells the screen, which then shows only the
/// roster's units of that category.
/// </summary>
public class UnitFilterElements : Elements
{
	private const string FILTER_LOC_PREFIX = "ROSTER_FILTER_";

	[HideInInspector] public iGUIButton[] FilterButtons;
	public UnitCategories[] FilterCategories;

	/// <summary>
	/// Called with the newly selected category.
	/// </summary>
	public Action<UnitCategories> FilterChanged;

	private UnitCategories _selectedCategory = UnitCategories.ALL_HEROES;

	public UnitCategories SelectedCategory
	{
		get { return _selectedCategory; }
	}

	private void Awake()
	{
		for (int i = 0; i < FilterButtons.Length; i++)
		{
			FilterButtons[i].label.text = LocalizationManager.Instance.Localize(FILTER_LOC_PREFIX + FilterCategories[i]);
			FilterButtons[i].clickUpCallback = OnFilterButtonClicked;
		}
	}

	/// <summary>
	/// Marks the category's button as the active one, without telling the screen.
	/// </summary>
	public void SelectCategory(UnitCategories category)
	{
		_selectedCategory = category;
		for (int i = 0; i < FilterButtons.Length; i++)
		{
			FilterButtons[i].passive = FilterCategories[i] == category;
		}
	}

	private void OnFilterButtonClicked(iGUIElement caller)
	{
		int index = Array.IndexOf(FilterButtons, caller);
		if (index < 0 || FilterCategories[index] == _selectedCategory)
		{
			return;
		}

		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectCategory(FilterCategories[index]);
		if (FilterChanged != null)
		{
			FilterChanged(_selectedCategory);
		}
	}
}
