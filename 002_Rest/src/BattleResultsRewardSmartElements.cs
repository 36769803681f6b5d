/*
 * Drives one reward tile on the battle results screen: it shows an award icon with a signed
 * quantity, counts that quantity up through timed steps, plays a looping burst effect behind the
 * icon, and can hand several awards to a sibling cycler component. SetData stores the award list
 * that CycleRewards later reads, so it has to run first. Icon textures are loaded through
 * ResourceCacheUtil into _textureHandles and released only in OnDestroy. Both coroutines are
 * stopped by name before being started, so a new call replaces a running animation instead of
 * running alongside it.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class BattleResultsRewardSmartElements : Elements {
	/// <summary>
	/// Slot 0 takes the sign prefix and slot 1 the number with group separators for the current
	/// culture, so 1500 becomes "+1,500".
	/// </summary>
	private const string CURRENCY_FORMAT = "{0}{1:N0}";
    private const float DEFAULT_STEP_TIME = 1.0f;
	private const float INITIAL_DELAY = 0.5f;
    public const float ANIMATION_STEP_PAUSE = 1f;

	private const float BURST_DURATION = 4f;
	private const float BURST_HALF_DURATION = 2f;
	private const float BURST_SCALE = 1.8f;
	private const float BURST_ROTATE = 360f;

    public iGUIContainer battleResultsRewardContainer;
    public iGUIContainer battleResultsLayoutContainer;
    public iGUIImage battleResultsRewardImage;
    public iGUILabel battleResultsRewardLabel;
    public iGUIImage battleResultsUnitRewardVfx;

    private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
    private List<InventoryAwardDisplayData> _awardDisplayData = new List<InventoryAwardDisplayData>();

    public void Show() {
        battleResultsRewardContainer.setEnabled(true);
    }

    public void Hide() {
        battleResultsRewardContainer.setEnabled(false);
    }

    /// <summary>
    /// Single-award convenience overload: it wraps the values into a one-item list, and a null tint
    /// becomes white.
    /// </summary>
    public void SetData(string iconName, int quantity = 1, bool hideQuantity = false, float imageAspectRatio = 1f, System.Nullable<Color> tintColor = null) {
        List<InventoryAwardDisplayData> awardDataList = new List<InventoryAwardDisplayData>();
        awardDataList.Add(new InventoryAwardDisplayData {
            IconName = iconName,
            Quantity = quantity,
            TintColor = tintColor == null ? Color.white : tintColor.Value
        });

        SetData(awardDataList, hideQuantity, imageAspectRatio);
    }

    /// <summary>
    /// The list reference is kept as given, and only its first entry is shown here, so an empty
    /// list fails at index 0; CycleRewards uses the remaining entries.
    /// </summary>
    public void SetData(List<InventoryAwardDisplayData> awardDisplayData, bool hideQuantity = false, float imageAspectRatio = 1f) {
        _awardDisplayData = awardDisplayData;

        SetImageAndQuantity(_awardDisplayData[0]);

        battleResultsRewardImage.setOpacity(1);
        battleResultsRewardLabel.setOpacity(1);
        battleResultsRewardImage.aspectRatio = imageAspectRatio;

        battleResultsRewardContainer.setEnabled(true);
        battleResultsRewardContainer.refreshRect();

        // The burst stays hidden until AnimateBackgroundEffect turns it on again.
        battleResultsUnitRewardVfx.setEnabled(false);

        // This has to come after SetImageAndQuantity, because SetQuantity re-enables the label.
        if (hideQuantity) {
            battleResultsRewardLabel.setEnabled(false);
        }
    }

    /// <summary>
    /// The quantity is written at once in white, but the tint is applied only in the load callback,
    /// after the texture has arrived.
    /// </summary>
    private void SetImageAndQuantity(InventoryAwardDisplayData awardDisplayData) {
        SetQuantity(awardDisplayData.Quantity, Color.white);

        ResourceCacheUtil.LoadTextureIntoIGUIImage(
            awardDisplayData.IconName,
            battleResultsRewardImage,
            _textureHandles, 
            delegate {
                battleResultsRewardImage.backgroundColor = awardDisplayData.TintColor;
            });
    }

    /// <summary>
    /// Builds the count-up sequence: 0 is shown first, then the count rises to the base amount,
    /// then to base plus bonus in green. For base 100 and bonus 50 it shows 0, counts to 100 over
    /// about 1s, pauses 1s, counts to 150 over about 0.5s, then pauses 1s. A zero base skips its
    /// step, and a bonus of zero or less adds none.
    /// </summary>
    public void AnimateData(int baseAmount, int bonusAmount) {
        List<AnimationStep> animationSteps = new List<AnimationStep> {
            new AnimationStep(0, DEFAULT_STEP_TIME)
        };

        if (baseAmount != 0) {
            animationSteps.Add(new AnimationStep(baseAmount, DEFAULT_STEP_TIME));
        }

        if (bonusAmount > 0) {
            animationSteps.Add(new AnimationStep(baseAmount + bonusAmount, INITIAL_DELAY, UIUtils.StyleGreen));
        }

        battleResultsUnitRewardVfx.setEnabled(false);
        battleResultsRewardLabel.setEnabled(true);

        // Stopping first keeps an earlier count-up from writing to the same label.
        StopCoroutine("SetDataAndAnimateCT");
        StartCoroutine("SetDataAndAnimateCT", animationSteps);
    }

    /// <summary>
    /// The first step only sets the label. Each later step interpolates from the previous step's
    /// value, writing one rounded value per frame. Lerp clamps its factor at 1, so the loop reaches
    /// the target once the elapsed time passes stepTime. At elapsed 0 it shows the previous value
    /// again, and every counted step ends with a one-second pause.
    /// </summary>
    private IEnumerator SetDataAndAnimateCT(IEnumerable<AnimationStep> steps) {
        AnimationStep previousStep = null;
        foreach (var step in steps) {
            if (previousStep == null) {
                SetQuantity(step.val, step.textColor);
            } else {
                int currentValue = previousStep.val;
                float elapsedTime = 0f;
                while (currentValue != step.val) {
                    currentValue = Mathf.RoundToInt(Mathf.Lerp(previousStep.val, step.val, elapsedTime / step.stepTime));
                    SetQuantity(currentValue, step.textColor);
                    yield return null;
                    elapsedTime += Time.deltaTime;
                }
                yield return new WaitForSeconds(ANIMATION_STEP_PAUSE);
            }
            previousStep = step;
        }
    }

    public void SetQuantity(int quantity, Color color) {
        battleResultsRewardLabel.setEnabled(true);
        // Zero and negative values get no prefix, so 0 shows "0" and -5 shows "-5" with the
        // number's own minus sign.
        battleResultsRewardLabel.label.text = string.Format(CURRENCY_FORMAT, quantity <= 0 ? string.Empty : "+", quantity);
        battleResultsRewardLabel.setColor(color);
    }

    public void AnimateBackgroundEffect() {
		AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.UITallyBonus);

        battleResultsUnitRewardVfx.setEnabled(true);
        battleResultsUnitRewardVfx.refreshRect();
        // The effect starts fully transparent so the coroutine's fade is what shows it.
        battleResultsUnitRewardVfx.setOpacity(0);
        StopCoroutine("AnimateBackgroundEffectCT");
        StartCoroutine("AnimateBackgroundEffectCT");
    }

    /// <summary>
    /// Repeats every BURST_DURATION seconds until it is stopped or the effect image is gone. Each
    /// pass fades the burst and spins it one full turn over 4s. It also tints the icon towards 75%
    /// grey and then back to white, each over 2s.
    /// </summary>
    private IEnumerator AnimateBackgroundEffectCT() {
        while (battleResultsUnitRewardVfx != null) {
            battleResultsUnitRewardVfx.fadeTo(1, 0, 1f, iTweeniGUI.EaseType.easeInExpo);
            battleResultsUnitRewardVfx.rotateTo(0, BURST_ROTATE, 0, BURST_DURATION, iTweeniGUI.EaseType.linear);

            battleResultsRewardImage.colorTo(new Color(.75f, .75f, .75f, 1f), BURST_HALF_DURATION);
            battleResultsRewardImage.colorTo(new Color(1f, 1f, 1f, 1f), BURST_HALF_DURATION, 1f);

            yield return new WaitForSeconds(BURST_DURATION);
        }
    }

    public void OnDestroy() {
        // Releases every handle gathered by every SetData call on this component.
        ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
    }

    /// <summary>
    /// Needs a UIImageAndLabelCycler on the same GameObject. It passes parallel lists built by
    /// index, with quantities as plain numbers without the "+" prefix and every starting tint
    /// white.
    /// </summary>
    public void CycleRewards() {
        if (_awardDisplayData.Count <= 1) {
            // Nothing to cycle
            return;
        }

        List<string> iconNames = new List<string>();
        List<string> quantities = new List<string>();
        List<Color> tints = new List<Color>();
        List<Color> initialTints = new List<Color>();

        for (int i = 0; i < _awardDisplayData.Count; i++) {
            iconNames.Add(_awardDisplayData[i].IconName);
            quantities.Add(_awardDisplayData[i].Quantity.ToString());
            tints.Add(_awardDisplayData[i].TintColor);
            initialTints.Add(Color.white);
        }

        GetComponent<UIImageAndLabelCycler>().Animate(iconNames, quantities, battleResultsRewardImage, battleResultsRewardLabel, tints, initialTints);
    }

    public void StopCyclingRewards() {
        GetComponent<UIImageAndLabelCycler>().StopCycling();
    }

    /// <summary>
    /// Defaults describe a single untinted item.
    /// </summary>
    public class InventoryAwardDisplayData {
        public string IconName = string.Empty;
        public int Quantity = 1;
        public Color TintColor = Color.white;
    }

    /// <summary>
    /// One target of the count-up: val is the number to reach, stepTime is roughly how many seconds
    /// the count takes, and textColor is the label colour during it.
    /// </summary>
    public class AnimationStep {
        public int val;
        public Color textColor;
        public float stepTime;

        public AnimationStep(int val, float stepTime) : this(val, stepTime, Color.white) { }

        public AnimationStep(int val, float stepTime, Color textColor) {
            this.val = val;
            this.textColor = textColor;
            this.stepTime = stepTime;
        }
    }
}
