/*
 * Holds references to the battle screen's widgets, from rune and initiative displays through
 * health bars and combat messages to the end-of-battle summary, so other code can reach them by
 * field. On top of that it adds a thin layer. The continue button's click is routed through a
 * replaceable action. The two health bars' values are exposed as plain floats. Currency reward
 * animations are forwarded to the global particle manager. The continue button only reacts through
 * this class after ContinueButtonOnClick has been set at least once, because that setter is what
 * hooks the click callback.
 */
using System;
using iGUI;
using UnityEngine;

public class BattleScreenElements : Elements
{
    /// <summary>
    /// Compile-time constants, so callers read them through the type name, for example
    /// BattleScreenElements.CURRENCY_ANIMATION_DURATION, not through an instance.
    /// </summary>
    [HideInInspector] public const float CURRENCY_ANIMATION_DURATION = 0.5f;
    [HideInInspector] public const int CURRENCY_ANIMATION_ITERATION_COUNT = 1;
    [HideInInspector] public const float CURRENCY_ANIMATION_FADEIN_DURATION = 0.15f;
    [HideInInspector] public const float CURRENCY_ANIMATION_FADEOUT_DURATION = 0.05f;
    /// <summary>
    /// HideInInspector keeps these public fields out of Unity's inspector while still letting other
    /// code read and assign them; fields without it, such as the initiative and message widgets,
    /// stay visible there.
    /// </summary>
    [HideInInspector] public iGUIButton button1;
    [HideInInspector] public iGUIContainer battleMessageContainer;
    [HideInInspector] public iGUIImage PlayerRuneImage1;
    [HideInInspector] public iGUIImage PlayerRuneImage2;
    [HideInInspector] public iGUIImage OpponentRuneImage1;
    [HideInInspector] public iGUIImage OpponentRuneImage2;
    [HideInInspector] public iGUIContainer playerRuneContainer;
    [HideInInspector] public iGUIContainer opponentRuneContainer;
    [HideInInspector] public iGUILabel battleTextLabel;
    // Initiative display
    public iGUIImage InitiativeImage;
    public iGUIImage InitiativeIcon;
    public iGUIContainer InitiativeContainer;
    public iGUILabel InitiativeLabel;
    // Unit portraits
    public iGUIContainer BattleScreen_UnitPortraitsContainer;
    public iGUIImage[] UnitPortraits;

    [HideInInspector] public iGUILabel EventBattleTextLabel;
    [HideInInspector] public iGUIImage EventBackgroundImage;
    [HideInInspector] public iGUIContainer battleWindow;
    [HideInInspector] public iGUIButton ContinueButton;
    [HideInInspector] public iGUIProgressBar LeftHealthBar;
    [HideInInspector] public iGUIProgressBar RightHealthBar;
    [HideInInspector] public iGUIContainer PBContainer;
    [HideInInspector] public iGUIContainer DefeatTipContainer;
    [HideInInspector] public iGUIImage DefeatTipImage;
    [HideInInspector] public iGUILabel DefeatTipLabel;

    public iGUILabel CounterLabel;
    public iGUILabel MessageLabelOne;
    public iGUILabel MessageLabelTwo;
    public iGUILabel MessageBonusLabelOne;
    public iGUILabel MessageBonusLabelActor;
    public iGUILabel MessageBonusLabelTwo;
    public iGUILabel MessageLabelActor;
    public iGUIContainer TeamOneMessage;
    public iGUIContainer ActorMessage;
    public iGUIContainer TeamTwoMessage;
    public iGUIContainer combatTextContainer;
    public iGUIImage MessageImageOne;
    public iGUIImage MessageImageTwo;
    public iGUIImage MessageImageActor;
    public iGUIToggleButton FastForwardButton;
    public iGUIButton SkipButton;
    [HideInInspector] public iGUIContainer LeftBarContainer;
    [HideInInspector] public iGUIContainer RightBarContainer;
    [HideInInspector] public iGUIContainer CounterContainer;
    public iGUIImage PlayerGoldImage;
    public iGUILabel PlayerGoldLabel;
    public iGUIContainer PlayerGoldCounterContainer;

    [HideInInspector] public iGUIContainer BattleSummaryContainer;
    [HideInInspector] public iGUILabel NameVSLabel;
    [HideInInspector] public iGUILabel DamageDealtLabel;
    [HideInInspector] public iGUILabel StartingHealthLabel;
    [HideInInspector] public iGUILabel CritHitsLabel;
    [HideInInspector] public iGUILabel MVPLabel;
    [HideInInspector] public iGUILabel FactionHitsLabel;
    [HideInInspector] public iGUILabel SurvivorsLabel;
    [HideInInspector] public iGUILabel TapToContinueLabel;
    [HideInInspector] public iGUILabel PlayerNameLabel;
    [HideInInspector] public iGUIContainer PlayerNameAndGuildContainer;
    [HideInInspector] public iGUILabel PlayerNameGuildLabel;
    [HideInInspector] public iGUILabel PlayerGuildLabel;
    [HideInInspector] public iGUIImage PlayerGuildEmblem;
    [HideInInspector] public iGUILabel PlayerDamageDealtLabel;
    [HideInInspector] public iGUILabel PlayerStartingHealthLabel;
    [HideInInspector] public iGUILabel PlayerCritHitsLabel;
    [HideInInspector] public iGUILabel PlayerMVPLabel;
    [HideInInspector] public iGUILabel PlayerFactionHitsLabel;
    [HideInInspector] public iGUILabel PlayerSurvivorsLabel;
    [HideInInspector] public iGUILabel OpponentNameLabel;
    [HideInInspector] public iGUIContainer OpponentNameAndGuildContainer;
    [HideInInspector] public iGUILabel OpponentNameGuildLabel;
    [HideInInspector] public iGUILabel OpponentGuildLabel;
    [HideInInspector] public iGUIImage OpponentGuildEmblem;
    [HideInInspector] public iGUILabel OpponentDamageDealtLabel;
    [HideInInspector] public iGUILabel OpponentStartingHealthLabel;
    [HideInInspector] public iGUILabel OpponentCritHitsLabel;
    [HideInInspector] public iGUILabel OpponentMVPLabel;
    [HideInInspector] public iGUILabel OpponentFactionHitsLabel;
    [HideInInspector] public iGUILabel OpponentSurvivorsLabel;

    /// <summary>
    /// Starts as a no-op so a click before any handler is supplied does nothing instead of
    /// throwing; assigning null through ContinueButtonOnClick would make the next click throw.
    /// </summary>
    private Action continueButtonOnClick = () => { };

    public void Awake()
    {
    }

    #region Continue button
    /// <summary>
    /// Reads the widget's enabled field directly but writes through setEnabled, so a change goes
    /// through the widget's own method instead of only flipping the field.
    /// </summary>
    public bool ContinueButtonEnabled
    {
        get { return ContinueButton.enabled; }
        set { ContinueButton.setEnabled(value); }
    }

    /// <summary>
    /// Has the iGUI click callback shape; the clicked element is ignored and the click is passed on
    /// to whichever action was stored last.
    /// </summary>
    void ContinueButtonClick(iGUIElement element)
    {
        continueButtonOnClick();
    }

    /// <summary>
    /// Write-only: each assignment replaces the stored action, so only the latest handler runs on a
    /// click, and it also points the button's click-up callback at ContinueButtonClick.
    /// </summary>
    public Action ContinueButtonOnClick
    {
        set
        {
            continueButtonOnClick = value;
            // Reassigning the same method on every set is harmless, but it replaces any click-up
            // callback that other code put on the button.
            ContinueButton.clickUpCallback = ContinueButtonClick;
        }
    }
    #endregion

    /// <summary>
    /// Pass-through to the left bar's value with no clamping or conversion here, so the bar's own
    /// range rules apply.
    /// </summary>
    public float LeftHealthBarValue
    {
        get { return LeftHealthBar.value; }
        set { LeftHealthBar.value = value; }
    }

    public float RightHealthBarValue
    {
        get { return RightHealthBar.value; }
        set { RightHealthBar.value = value; }
    }

    /// <summary>
    /// isGems picks between the gem and coin variants; both use the in-battle rewards parameter set
    /// and fly from spawnPosition to targetPosition.
    /// </summary>
    public void CurrencyParticleAnimation(Vector2 spawnPosition, Vector2 targetPosition, bool isGems)
    {
        GlobalUi.Instance.ParticleManager.PlayCoinsOrGemsAnim(isGems, ParticleManager.SupportedAnimationParamSets.InBattleRewards, spawnPosition, targetPosition);
    }
}
