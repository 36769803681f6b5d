/*
 * Drives the top UI bar: energy and stamina counters, soft and premium currency counters, the home
 * button state, an overlay fade and an XP sparkle. Currency changes go through OnCurrencyChange,
 * which either writes the label at once or sets a current/target/rate triple that Update moves
 * toward the target each frame. Energy and stamina keep their last shown values in nullable
 * fields, so the first update writes plain numbers and later ones flash a signed delta before
 * showing the new number. Awake injects _lm and _cc, which the energy and stamina delta path
 * needs, and builds the Home click wrapper.
 */
using System.Collections;
using iGUI;
using UnityEngine;

public class GlobalTopUiElements : Elements
{
	private const int _currencyAnimationIterationCount = 3;

	private const float _currencyAnimationFadeInDuration = 0.15f;

	private const float _currencyAnimationDuration = 0.8f;

	private const float _currencyAnimationFadeOutDuration = 0.2f;

	private const float _tickingAnimationDuration = 2.5f;

	private const float XP_SPARKLE_MIN_POSITION = 0.16f;

	private const float XP_SPARKLE_MAX_POSITION = 1.035f;

	private const float XP_SPARKLE_ANIMATION_TIME = 1f;

	private static readonly string ENERGY_STAMINA_STATUS_GAIN_LOC_KEY = "ENERGY_STAMINA_STATUS_GAIN";

	private static readonly string ENERGY_STAMINA_STATUS_LOSS_LOC_KEY = "ENERGY_STAMINA_STATUS_LOSS";

	[HideInInspector]
	public iGUIButton HomeButton;

	[HideInInspector]
	public iGUIButton PremiumCurrencyButton;

	[HideInInspector]
	public iGUIButton SoftCurrencyButton;

	[HideInInspector]
	public iGUIButton TrophiesButton;

	[HideInInspector]
	public iGUIButton BannersButtonTopUI;

	[HideInInspector]
	public iGUIImage HomeButtonInactiveImage;

	[HideInInspector]
	public iGUIImage TopUIOpacityImage;

	[HideInInspector]
	public iGUIContainer HeroesNavButtonContainer;

	[HideInInspector]
	public iGUIButton OptionsButton;

	public HeroesScreensNavSmartElements HeroesNavBar;

	[HideInInspector]
	public iGUILabel HomeButtonLabel;

	[HideInInspector]
	public iGUILabel LevelLabel;

	[HideInInspector]
	public iGUIImage XPSparkleEffect;

	[HideInInspector]
	public iGUIImage ProgressBarFrame;

	[HideInInspector]
	public iGUIProgressBar XpBarElement;

	[HideInInspector]
	public iGUILabel XPAmountLabel;

	[SerializeField]
	private iGUILabel EnergyNumeratorLabel;

	/// <summary>
	/// Null until the first UpdateEnergyAndStamina call; that call then stores the value it showed.
	/// </summary>
	private int? _energyValue;

	[SerializeField]
	private iGUILabel EnergyDenominatorLabel;

	/// <summary>
	/// Cached maximum, so the "/max" label is rewritten only when the player's maximum changes.
	/// </summary>
	private int? _energyMaxValue;

	[HideInInspector]
	public iGUIImage EnergyFrame;

	[HideInInspector]
	public iGUIImage EnergySelected;

	[SerializeField]
	private iGUILabel StaminaNumeratorLabel;

	private int? _staminaValue;

	[SerializeField]
	private iGUILabel StaminaDenominatorLabel;

	private int? _staminaMaxValue;

	[HideInInspector]
	public iGUIImage StaminaFrame;

	[HideInInspector]
	public iGUIImage StaminaSelected;

	[HideInInspector]
	public iGUIButton EnergyButton;

	[HideInInspector]
	public iGUIButton StaminaButton;

	[HideInInspector]
	public iGUIImage TrophiesIcon;

	[HideInInspector]
	public iGUIImage BannersIcon;

	[HideInInspector]
	public iGUIImage TrophiesIconSelected;

	[HideInInspector]
	public iGUIImage BannersIconSelected;

	[HideInInspector]
	public iGUIImage SoftCurrencyIcon;

	[HideInInspector]
	public iGUIImage SoftCurrencyIconSelected;

	[HideInInspector]
	public iGUIImage SoftCurrencyFX;

	[HideInInspector]
	public iGUIContainer PremiumCurrencyContainer;

	[HideInInspector]
	public iGUIImage PremiumCurrencyIcon;

	[HideInInspector]
	public iGUIImage PremiumCurrencyIconSelected;

	[HideInInspector]
	public iGUIImage PremiumCurrencyFX;

	[HideInInspector]
	public iGUIContainer TrophyCurrencyContainer;

	[HideInInspector]
	public iGUIContainer TrophiesBadgeContainer;

	[HideInInspector]
	public iGUIImage TrophiesBadgeImageDown;

	[HideInInspector]
	public iGUIImage TrophiesBadgeImageUp;

	[HideInInspector]
	public iGUIContainer LeaderboardPositionContainer;

	[HideInInspector]
	public iGUILabel LeaderboardPositionLabel;

	[HideInInspector]
	public iGUIImage LeaderboardPositionIcon;

	[HideInInspector]
	public iGUILabel SoftQuantityLabel;

	[HideInInspector]
	public iGUILabel PremiumQuantityLabel;

	[HideInInspector]
	public iGUILabel TrophyQuantityLabel;

	[HideInInspector]
	public iGUILabel BannerQuantityLabel;

	[HideInInspector]
	public iGUILabel BannerRankLabel;

	[HideInInspector]
	public iGUIImage EnergyFtueGlow;

	[HideInInspector]
	public iGUIImage StaminaFtueGlow;

	[HideInInspector]
	public iGUIContainer Background;

	[HideInInspector]
	public iGUIImage CurrencyOnlyOverlay;

	[Inject]
	private LocalizationManager _lm;

	[Inject]
	private CoroutineCreator _cc;

	[Inject]
	private Config _config;

	private bool _bypassAnimation;

	public ButtonClick Home;

	/// <summary>
	/// Kept as a float so small per-frame steps add up; Update animates only while this differs
	/// from PremiumCurrencyTarget.
	/// </summary>
	private float PremiumCurrencyCurrent;

	private float PremiumCurrencyTarget;

	/// <summary>
	/// Units per second, set so that the whole gap closes in 2.25 seconds.
	/// </summary>
	private float PremiumCurrencyFXRate;

	private float SoftCurrencyCurrent;

	private float SoftCurrencyTarget;

	private float SoftCurrencyFXRate;

	public bool BypassAnimation
	{
		get
		{
			return _bypassAnimation;
		}
		set
		{
			_bypassAnimation = value;
		}
	}

	public float MaxDurationForCurrencyAnimation
	{
		get
		{
			return 1.6f;
		}
	}

	public void UpdateEnergyAndStamina(int newEnergy, int newStamina)
	{
		// The denominators are refreshed before the numerators on every call, including the first.
		UpdateDenominatorHelper(ref _energyMaxValue, base._domain.Player.EnergyMax, EnergyDenominatorLabel);
		UpdateDenominatorHelper(ref _staminaMaxValue, base._domain.Player.StaminaMax, StaminaDenominatorLabel);
		// Only the energy cache is checked, because both caches are set together at the end of
		// this method and so always have values at the same time.
		if (!_energyValue.HasValue)
		{
			EnergyNumeratorLabel.label.text = newEnergy.ToString();
			StaminaNumeratorLabel.label.text = newStamina.ToString();
		}
		else
		{
			UpdateValueVFXHelper(_energyValue.Value, newEnergy, EnergyNumeratorLabel);
			UpdateValueVFXHelper(_staminaValue.Value, newStamina, StaminaNumeratorLabel);
		}
		_energyValue = newEnergy;
		_staminaValue = newStamina;
	}

	private void UpdateDenominatorHelper(ref int? curValue, int newValue, iGUILabel label)
	{
		// Example: cached 100 and new 120 rewrites the label as "/120"; cached 120 and new 120
		// leaves it alone.
		if (!curValue.HasValue || curValue.Value != newValue)
		{
			curValue = newValue;
			label.label.text = "/" + curValue.Value.ToString();
		}
	}

	private void UpdateValueVFXHelper(int oldValue, int newValue, iGUILabel numeratorLabel)
	{
		// An unchanged value does nothing, so the zero case never reaches the format below.
		if (newValue != oldValue)
		{
			// The format "+#;-#" always prints a sign, so a change from 40 to 45 gives "+5" and
			// from 40 to 37 gives "-3"; a negative difference selects the loss text.
			numeratorLabel.label.text = _lm.LocalizeAndFormat((newValue - oldValue < 0) ? ENERGY_STAMINA_STATUS_LOSS_LOC_KEY : ENERGY_STAMINA_STATUS_GAIN_LOC_KEY, (newValue - oldValue).ToString("+#;-#"));
			// Four staggered fades with offsets 0, 0.5, 1 and 1.5 and length 0.5 make the delta
			// blink for about two seconds.
			numeratorLabel.fadeTo(0f, 1f, 0f, 0.5f, iTweeniGUI.EaseType.linear);
			numeratorLabel.fadeTo(0f, 1f, 0.5f, 0.5f, iTweeniGUI.EaseType.linear);
			numeratorLabel.fadeTo(0f, 1f, 1f, 0.5f, iTweeniGUI.EaseType.linear);
			numeratorLabel.fadeTo(0f, 1f, 1.5f, 0.5f, iTweeniGUI.EaseType.linear);
			// After the blinking ends, the label returns to the plain new number.
			_cc.DelayAction(delegate
			{
				numeratorLabel.label.text = newValue.ToString();
			}, 2f);
		}
	}

	private void Awake()
	{
		this.Inject();
		Home = new ButtonClick(HomeButton);
		// The setter also shows or hides the inactive-image twin, so the two are always set
		// together.
		HomeActive = true;
		TopUIOpacityImage.enabled = false;
		PremiumCurrencyIconSelected.setEnabled(false);
		PremiumCurrencyFX.setEnabled(false);
		EnergySelected.setEnabled(false);
		StaminaSelected.setEnabled(false);
	}

	public bool HomeActive
	{
		get
		{
			return HomeButton.enabled;
		}
		set
		{
			HomeButton.enabled = value;
			HomeButtonInactiveImage.enabled = !value;
		}
	}

	public void FadeForFtue(bool fade, float duration, float toOpacity)
	{
		// Opacity is reset to 0 before fading, so each call starts from transparent; passing false
		// hides the overlay at once without fading out.
		if (fade)
		{
			TopUIOpacityImage.enabled = true;
			TopUIOpacityImage.setOpacity(0f);
			TopUIOpacityImage.fadeTo(toOpacity, 0f, duration);
		}
		else
		{
			TopUIOpacityImage.enabled = false;
		}
	}

	private void Update()
	{
		// Each step is clamped at the target, so no overshoot is ever shown. Example: current 100,
		// target 145, rate 45/2.25 = 20 per second; after about 2.25 seconds the value reaches
		// 145, the FX is hidden and the label turns white again.
		if (PremiumCurrencyCurrent != PremiumCurrencyTarget)
		{
			if (PremiumCurrencyTarget > PremiumCurrencyCurrent)
			{
				PremiumCurrencyCurrent += Time.deltaTime * PremiumCurrencyFXRate;
				if (PremiumCurrencyCurrent >= PremiumCurrencyTarget)
				{
					PremiumCurrencyCurrent = PremiumCurrencyTarget;
					PremiumCurrencyFX.setEnabled(false);
					PremiumQuantityLabel.setLabelColor(Color.white);
				}
			}
			else
			{
				PremiumCurrencyCurrent -= Time.deltaTime * PremiumCurrencyFXRate;
				if (PremiumCurrencyCurrent <= PremiumCurrencyTarget)
				{
					PremiumCurrencyCurrent = PremiumCurrencyTarget;
					PremiumCurrencyFX.setEnabled(false);
					PremiumQuantityLabel.setLabelColor(Color.white);
				}
			}
			// This runs after the clamp, so the frame that reaches the target also writes the
			// final rounded value.
			PremiumQuantityLabel.label.text = Mathf.RoundToInt(PremiumCurrencyCurrent).ToString();
		}
		if (SoftCurrencyCurrent != SoftCurrencyTarget)
		{
			if (SoftCurrencyTarget > SoftCurrencyCurrent)
			{
				SoftCurrencyCurrent += Time.deltaTime * SoftCurrencyFXRate;
				if (SoftCurrencyCurrent >= SoftCurrencyTarget)
				{
					SoftCurrencyCurrent = SoftCurrencyTarget;
					SoftCurrencyFX.setEnabled(false);
					SoftQuantityLabel.setLabelColor(Color.white);
				}
			}
			else
			{
				SoftCurrencyCurrent -= Time.deltaTime * SoftCurrencyFXRate;
				if (SoftCurrencyCurrent <= SoftCurrencyTarget)
				{
					SoftCurrencyCurrent = SoftCurrencyTarget;
					SoftCurrencyFX.setEnabled(false);
					SoftQuantityLabel.setLabelColor(Color.white);
				}
			}
			SoftQuantityLabel.label.text = Mathf.RoundToInt(SoftCurrencyCurrent).ToString();
		}
	}

	public void OnCurrencyChange(int newValue, bool triggerAnimation, Vector2 animationSpawnPoint, bool isGems)
	{
		if (triggerAnimation)
		{
			// The icon's absolute rect is where the particles fly to; bypassing skips only the
			// particles, and the counter still ticks.
			Rect rect = ((!isGems) ? SoftCurrencyIcon.getAbsoluteRect() : PremiumCurrencyIcon.getAbsoluteRect());
			if (!_bypassAnimation)
			{
				GlobalUi.Instance.ParticleManager.PlayCoinsOrGemsAnim(isGems, ParticleManager.SupportedAnimationParamSets.GlobalHUDCoinsAndGems, animationSpawnPoint, new Vector2(rect.x, rect.y));
			}
			CurrencyTickingAnimation(newValue, isGems);
		}
		else
		{
			// Without animation the label is set directly and its highlight colour is cleared.
			iGUILabel quantityLabel = ((!isGems) ? SoftQuantityLabel : PremiumQuantityLabel);
			quantityLabel.label.text = newValue.ToString();
			quantityLabel.setLabelColor(Color.white);
		}
	}

	private void CurrencyTickingAnimation(int newValue, bool isGems)
	{
		// The tally sound plays only for premium currency gains; soft currency changes and losses
		// play no sound.
		bool isGemGain = false;
		if (isGems)
		{
			// The tick starts from the text currently shown, so a new change during a tick
			// continues from the visible number; the label must hold plain numeric text or
			// float.Parse throws.
			PremiumCurrencyCurrent = float.Parse(PremiumQuantityLabel.label.text);
			PremiumCurrencyTarget = newValue;
			PremiumCurrencyFXRate = Mathf.Abs(PremiumCurrencyCurrent - PremiumCurrencyTarget) / 2.25f;
			isGemGain = PremiumCurrencyTarget > PremiumCurrencyCurrent;
		}
		else
		{
			SoftCurrencyCurrent = float.Parse(SoftQuantityLabel.label.text);
			SoftCurrencyTarget = newValue;
			SoftCurrencyFXRate = Mathf.Abs(SoftCurrencyCurrent - SoftCurrencyTarget) / 2.25f;
		}
		
		if (isGemGain)
		{
			AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.UITallyGem, false);
		}
		iGUIImage fxImage = ((!isGems) ? SoftCurrencyFX : PremiumCurrencyFX);
		iGUILabel quantityLabel = ((!isGems) ? SoftQuantityLabel : PremiumQuantityLabel);
		fxImage.setEnabled(true);
		quantityLabel.setLabelColor(Color.yellow);
		// Opacity, colour and scale are reset before the tweens, so a repeated trigger starts
		// cleanly.
		fxImage.setOpacity(1f);
		// Three pulses start at 0, 0.75 and 1.5 and each lasts 0.5; every pulse fades out, shifts
		// from black to white and grows from 1 to 1.5 scale.
		fxImage.fadeTo(1f, 0f, 0f, 0.5f);
		fxImage.fadeTo(1f, 0f, 0.75f, 0.5f);
		fxImage.fadeTo(1f, 0f, 1.5f, 0.5f);
		fxImage.setColor(Color.black);
		fxImage.colorTo(Color.black, Color.white, 0f, 0.5f);
		fxImage.colorTo(Color.black, Color.white, 0.75f, 0.5f);
		fxImage.colorTo(Color.black, Color.white, 1.5f, 0.5f);
		fxImage.setScale(1f);
		fxImage.scaleTo(new Vector2(1f, 1f), new Vector2(1.5f, 1.5f), 0f, 0.5f);
		fxImage.scaleTo(new Vector2(1f, 1f), new Vector2(1.5f, 1.5f), 0.75f, 0.5f);
		fxImage.scaleTo(new Vector2(1f, 1f), new Vector2(1.5f, 1.5f), 1.5f, 0.5f);
	}

	public void PlayXPCelebrationSparkle()
	{
		StartCoroutine(PlayXPCelebrationSparkleCoroutine());
	}

	private IEnumerator PlayXPCelebrationSparkleCoroutine()
	{
		// Resetting the timer restarts the pulse-scale effect from its beginning.
		XPSparkleEffect.GetComponent<VFXPulseScale>().Timer = 0f;
		// Maps the bar's fill fraction into 0.16–1.035. Example: min 0, max 100, value 50 gives
		// 0.5 × 0.875 + 0.16 = 0.5975. A bar whose max equals its min divides by zero.
		float xPositionOfSparkle = (XpBarElement.value - XpBarElement.min) / (XpBarElement.max - XpBarElement.min) * (XP_SPARKLE_MAX_POSITION - XP_SPARKLE_MIN_POSITION) + XP_SPARKLE_MIN_POSITION;
		XPSparkleEffect.setPosition(new Vector2(xPositionOfSparkle, XPSparkleEffect.positionAndSize.y));
		XPSparkleEffect.setEnabled(true);
		// The sparkle stays visible for one second and is then hidden again.
		yield return new WaitForSeconds(1f);
		XPSparkleEffect.setEnabled(false);
	}
}
