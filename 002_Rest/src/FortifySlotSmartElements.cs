using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One fortify slot of a parent unit: its type (health or power), the child unit in it, and its
/// bonus. A child unit set with SetChildUnit is unconfirmed until the fortify is sent and the slot
/// data comes back from the server; until then the slot shows the bonus that child would give and
/// the change from the current bonus.
/// </summary>
public class FortifySlotSmartElements : Elements
{
	/// <summary>
	/// Where the change in bonus is shown: above or below the slot.
	/// </summary>
	public enum BonusDeltaMode
	{
		Top,
		Bottom
	}

	[HideInInspector] public iGUIContainer FortifySlotSmart;
	[HideInInspector] public iGUIContainer FortifySlotContentContainer;
	[HideInInspector] public iGUIButton FortifySlotButton;
	[HideInInspector] public iGUIImage FortifySlotHealthImage;
	[HideInInspector] public iGUIImage FortifySlotPowerImage;
	[HideInInspector] public iGUIImage FortifySlotChildImage;
	[HideInInspector] public iGUIImage FortifySlotLockedImage;
	[HideInInspector] public iGUIImage FortifySlotHighlightImage;
	[HideInInspector] public iGUILabel FortifySlotBonusLabel;
	[HideInInspector] public iGUILabel FortifySlotBonusDeltaTopLabel;
	[HideInInspector] public iGUILabel FortifySlotBonusDeltaBottomLabel;

	/// <summary>
	/// Called with this slot when its button is pressed.
	/// </summary>
	public Action<FortifySlotSmartElements> ClickedDown;
	/// <summary>
	/// Called with this slot when its button is released after a press on it.
	/// </summary>
	public Action<FortifySlotSmartElements> Clicked;

	private FortifySlotDO _slot;
	private UnitDO _childUnit;
	private bool _allowHighlight;
	private BonusDeltaMode _bonusDeltaMode = BonusDeltaMode.Top;
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	private void Awake()
	{
		FortifySlotButton.clickDownCallback = OnSlotClickedDown;
		FortifySlotButton.clickUpCallback = caller =>
		{
			if (Clicked != null)
			{
				Clicked(this);
			}
		};
	}

	/// <summary>
	/// Shows the slot and drops any unconfirmed child unit.
	/// </summary>
	public void SetSlotData(FortifySlotDO slot)
	{
		_slot = slot;
		_childUnit = null;
		RefreshUI();
	}

	/// <summary>
	/// Puts a child unit in the slot, unconfirmed; null takes it out again.
	/// </summary>
	public void SetChildUnit(UnitDO childUnit)
	{
		_childUnit = childUnit;
		RefreshUI();
	}

	/// <summary>
	/// The UUID of the unconfirmed child unit, or null when there is none.
	/// </summary>
	public string CurrentChildUnitId
	{
		get { return _childUnit != null ? _childUnit.UUID : null; }
	}

	/// <summary>
	/// The definition of the unconfirmed child unit, else of the child already in the slot.
	/// </summary>
	public UnitDefinitionDO CurrentChildUnitDef
	{
		get
		{
			if (_childUnit != null)
			{
				return _childUnit.UnitDef;
			}
			return _slot != null ? _slot.FindChildUnitDef() : null;
		}
	}

	public bool HasUnconfirmedChanges
	{
		get { return _childUnit != null; }
	}

	public int BonusSlotHealth
	{
		get { return _slot.CalculateCurrentBonusHealth(); }
	}

	public int BonusSlotPower
	{
		get { return _slot.CalculateCurrentBonusPower(); }
	}

	public int UnconfirmedBonusSlotHealth
	{
		get { return _childUnit != null ? _slot.CalculateBonusHealthWithChild(UnconfirmedChildDef) : BonusSlotHealth; }
	}

	public int UnconfirmedBonusSlotPower
	{
		get { return _childUnit != null ? _slot.CalculateBonusPowerWithChild(UnconfirmedChildDef) : BonusSlotPower; }
	}

	public int CalculateUnconfirmedRarityBonusDelta()
	{
		return _childUnit != null ? _slot.CalculateRarityBonusWithChild(UnconfirmedChildDef) - _slot.CalculateRarityBonus() : 0;
	}

	public int CalculateUnconfirmedFactionBonusDelta()
	{
		return _childUnit != null ? _slot.CalculateFactionBonusWithChild(UnconfirmedChildDef) - _slot.CalculateFactionBonus() : 0;
	}

	public int CalculateUnconfirmedTierBonusDelta()
	{
		return _childUnit != null ? _slot.CalculateTierBonusWithChild(UnconfirmedChildDef) - _slot.CalculateTierBonus() : 0;
	}

	/// <summary>
	/// The child the slot will hold once the unconfirmed unit goes in: a unit of the same promote
	/// group as the slot's child merges with it into a higher tier.
	/// </summary>
	private UnitDefinitionDO UnconfirmedChildDef
	{
		get { return _slot.FindUnitDefWhenSlotted(_childUnit.UnitDef); }
	}

	/// <summary>
	/// The slot's screen rect, in GUI coordinates, where a dragged unit may be dropped.
	/// </summary>
	public Rect DropLocation
	{
		get { return FortifySlotSmart.getAbsoluteRect(); }
	}

	public Rect GetPositionAndSize()
	{
		return FortifySlotSmart.rect;
	}

	/// <summary>
	/// Moves the slot's contents by offset pixels from where its list laid the slot out.
	/// </summary>
	public void SetPositionOffset(Vector2 offset)
	{
		FortifySlotContentContainer.setPositionAndSize(new Rect(offset.x, offset.y, 1f, 1f));
	}

	public void AllowHighlight(bool allow)
	{
		_allowHighlight = allow;
		if (!allow)
		{
			ShowHighlight(false);
		}
	}

	/// <summary>
	/// Lights the slot up while a unit is dragged over it, if the slot allows highlighting.
	/// </summary>
	public void ShowHighlight(bool show)
	{
		FortifySlotHighlightImage.setEnabled(show && _allowHighlight);
	}

	public void ToggleBonusDeltaMode(BonusDeltaMode mode)
	{
		_bonusDeltaMode = mode;
		RefreshUI();
	}

	public void RefreshUI()
	{
		if (_slot == null)
		{
			return;
		}

		bool isHealth = _slot.Type == FortifySlotType.Health;
		FortifySlotHealthImage.setEnabled(isHealth);
		FortifySlotPowerImage.setEnabled(!isHealth);
		FortifySlotLockedImage.setEnabled(_slot.Locked);

		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		UnitDefinitionDO childDef = CurrentChildUnitDef;
		FortifySlotChildImage.setEnabled(childDef != null);
		if (childDef != null)
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage(childDef.ThumbImage, FortifySlotChildImage, _textureHandles);
		}

		int bonus = isHealth ? UnconfirmedBonusSlotHealth : UnconfirmedBonusSlotPower;
		int delta = bonus - (isHealth ? BonusSlotHealth : BonusSlotPower);
		FortifySlotBonusLabel.label.text = bonus.ToString();

		string deltaText = delta.ToString("+#;-#;+0");
		FortifySlotBonusDeltaTopLabel.label.text = deltaText;
		FortifySlotBonusDeltaBottomLabel.label.text = deltaText;
		FortifySlotBonusDeltaTopLabel.setEnabled(HasUnconfirmedChanges && _bonusDeltaMode == BonusDeltaMode.Top);
		FortifySlotBonusDeltaBottomLabel.setEnabled(HasUnconfirmedChanges && _bonusDeltaMode == BonusDeltaMode.Bottom);
	}

	private void OnSlotClickedDown(iGUIElement caller)
	{
		if (ClickedDown != null)
		{
			ClickedDown(this);
		}
	}

	private void OnDestroy()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
