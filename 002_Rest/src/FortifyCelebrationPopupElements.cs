/*
 * Drives a popup that celebrates a unit's stat gain. SetSelectedUnit first releases texture
 * handles from any earlier call, then loads the portrait and frame and fills in the title, max
 * stats, level and XP bar. It then starts a looping ping-pong scale on the starburst and, for each
 * non-zero bonus, a tween that counts health or power up from 0. The tweens' start and complete
 * callbacks share a running count, so the tally loop sound starts with the first stat tween and
 * ends with the last. OnDisable stops all tweens and ends the sound if any were still counting,
 * and Update spins the starburst every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

public class FortifyCelebrationPopupElements : Elements
{
	/// <summary>
	/// Degrees per second, scaled by smoothDeltaTime in Update.
	/// </summary>
	private const float BURST_ROTATION_SPEED = 15.0f;
	private const float BURST_SCALE_TIME = 1.0f;
	private const float STAT_ANIMATION_TIME = 1.5f;
	private const float STAT_ANIMATION_DELAY = 1.0f;

	[HideInInspector]
	public iGUIImage image3;
	[HideInInspector]
	public iGUIImage FortifyCelebrationPopup_Background;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_Title;
	[HideInInspector]
	public iGUIImage FortifyCelebrationPopup_UnitPortrait;
	[HideInInspector]
	public iGUIImage FortifyCelebrationPopup_UnitStarburst;
	[HideInInspector]
	public iGUICGProgressBar FortifyCelebrationPopup_XP;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_Level;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_Instructions;

	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_Health;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_Power;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_MaxStatsTitle;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_MaxPower;
	[HideInInspector]
	public iGUILabel FortifyCelebrationPopup_MaxHealth;

	[Inject] private LocalizationManager _lm;
	[Inject] private AudioPoolSystem _audioSystem;

	/// <summary>
	/// Stat tweens that have started but not completed; it decides when the tally audio starts and
	/// stops.
	/// </summary>
	private int _numberOfTweens = 0;

	private UnitDO _unit;
	private int _bonusHealth;
	private int _bonusPower;

	/// <summary>
	/// Texture handles for the portrait; each SetSelectedUnit call releases and clears the previous
	/// ones.
	/// </summary>
	private List<ResourceHandle> _resourceHandles = new List<ResourceHandle>();

	public void SetSelectedUnit(UnitDO unit, int bonusHealth, int bonusPower)
	{
		_numberOfTweens = 0;
		_unit = unit;
		_bonusPower = bonusPower;
		_bonusHealth = bonusHealth;

		foreach (ResourceHandle h in _resourceHandles)
		{
			h.Release();
		}
		_resourceHandles.Clear();
			                                  		
		ResourceCacheUtil.LoadTextureIntoIGUIImage(unit.UnitDef.ThumbImage, FortifyCelebrationPopup_UnitPortrait, _resourceHandles);
		ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(unit.UnitDef.FrameImage, FortifyCelebrationPopup_UnitPortrait, 0, _resourceHandles);

		FortifyCelebrationPopup_Title.label.text = _lm.LocalizeAndFormat("FORTIFY_CELEBRATION_TITLE", _lm.Localize(unit.UnitDef.DefaultName));
		FortifyCelebrationPopup_MaxHealth.label.text = (_unit.UnitDef.HealthAtMaxLevel + _unit.FortifyTable.CalculateBonusHealthMax()).ToString();
		FortifyCelebrationPopup_MaxPower.label.text = (_unit.UnitDef.PowerAtMaxLevel + _unit.FortifyTable.CalculateBonusPowerMax()).ToString();
		FortifyCelebrationPopup_Level.label.text = _unit.Level.ToString();
		// At max level the first argument is 0 instead of XpStart.
		FortifyCelebrationPopup_XP.SetProgress(!_unit.IsMaxLevel() ? _unit.XpStart : 0, _unit.XpEnd, _unit.Xp - _unit.XpStart);

		// Stops earlier tweens on this object so that repeated calls don't stack burst or stat
		// tweens.
		iTweeniGUI.Stop(gameObject);
		iTweeniGUI.ValueTo(gameObject, new Hashtable()
		                   {
			{"from", 1.0f},
			{"to", 0.8f},
			{"time", BURST_SCALE_TIME},
			{"onupdate", "UpdateBurstScale"},
			{"looptype", iTweeniGUI.LoopType.pingPong},
		                   });	

		if (_bonusHealth != 0)
		{
			iTweeniGUI.ValueTo(gameObject, new Hashtable()
			                   {
				{"from", 0},
				{"to", _bonusHealth},
				{"delay", _bonusPower == 0 ? STAT_ANIMATION_DELAY : STAT_ANIMATION_DELAY * 2.5f},
				{"time", STAT_ANIMATION_TIME},
				{"onupdate", "UpdateHealthStatValue"},
				{"oncomplete", "OnTweenDone"},
				{"onstart", "OnTweenStart"},
			                   });
		}

		if (_bonusPower != 0)
		{
			iTweeniGUI.ValueTo(gameObject, new Hashtable()
			                   {
				{"from", 0},
				{"to", _bonusPower},
				{"delay", STAT_ANIMATION_DELAY},
				{"time", STAT_ANIMATION_TIME},
				{"onupdate", "UpdatePowerStatValue"},
				{"onstart", "OnTweenStart"},
				{"oncomplete", "OnTweenDone"},
			                   });
		}

		// Shows the starting values before the delayed tweens begin. For example, with Health 120
		// and bonus 20 the label reads "100 (+20)".
		UpdateHealthStatValue(0);
		UpdatePowerStatValue(0);
	}

	private void OnTweenStart()
	{
		if (_numberOfTweens == 0)
		{
			_audioSystem.PlayFortifyTallyLoop();
		}
		_numberOfTweens ++;
	}

	private void OnTweenDone()
	{
		// Only the last running tween stops the loop and plays the end sound. Mathf.Max keeps the
		// count from going below 0.
		if (_numberOfTweens == 1)
		{
			_audioSystem.StopFortifyTallyLoop();
			_audioSystem.PlayFortifyTallyEnd();
		}
		_numberOfTweens = Mathf.Max(_numberOfTweens - 1, 0);
	}

	void OnDisable()
	{
		iTweeniGUI.Stop(gameObject);

		// Tweens stopped by the disable never reach OnTweenDone, so the loop is ended here.
		// SetSelectedUnit resets the count.
		if (_numberOfTweens > 0)
		{
			_audioSystem.StopFortifyTallyLoop();
			_audioSystem.PlayFortifyTallyEnd();
		}
	}

	void UpdateBurstScale(float val)
	{
		FortifyCelebrationPopup_UnitStarburst.setScale(val);
	}

	private void UpdateHealthStatValue(int val)
	{
		// As val climbs from 0 to the bonus, the base rises to _unit.Health while the bracketed
		// remainder falls to 0. At 0 only the number is shown.
		FortifyCelebrationPopup_Health.label.text = FormatStatValue(_unit.Health - _bonusHealth + val, _bonusHealth - val);
	}

	private void UpdatePowerStatValue(int val)
	{
		FortifyCelebrationPopup_Power.label.text = FormatStatValue(_unit.Power - _bonusPower + val, _bonusPower - val);
	}

	private string FormatStatValue(int stat, int bonus)
	{
		if (bonus == 0) return stat.ToString();
		// The pattern "+#;-#;+0" gives "+20" or "-5". A positive bonus is shown in green and a
		// negative one in red.
		return string.Format("{0} <color=\"#{1}\">({2})</color>", stat, bonus <= 0 ? "FF0000" : "00FF10", bonus.ToString("+#;-#;+0"));
	}

	void Update()
	{
		// Adds the smoothed frame time × 15 to the current rotation and wraps it at 360.
		FortifyCelebrationPopup_UnitStarburst.setRotation((Time.smoothDeltaTime * BURST_ROTATION_SPEED + FortifyCelebrationPopup_UnitStarburst.rotation) % 360.0f);
	}
}
