/*
 * Runs a modal full-screen busy overlay in one of several modes. One mode is a darkened screen
 * with a spinner. The other is a rotating-tips screen that shows a first-time-user tip, a random
 * help tip, or a weighted-random interstitial message. UIC_OnReadyToShow must run before
 * ShowWaitMessage, because it fills _tipImages and _tipCount, which the tip pickers index into.
 * ShowWaitMessage lays out the elements for the requested mode, records when tips appeared and
 * shows the view. ClearWaitMessage hides it, keeping tips up for at least one second, and
 * UIC_Destroy releases all texture handles gathered along the way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

internal class BusyOverlayView : GlobalView
{
    /// <summary>
    /// A tip stays up at least this long.
    /// </summary>
    private const float MIN_LOADING_DURATION_SECONDS = 1f;
    /// <summary>
    /// Supplies the millisecond timestamps used to enforce the minimum tip duration.
    /// </summary>
    [Inject]
    private TimeInfo _timeInfo;
    /// <summary>
    /// Last mode applied by ShowWaitMessage; it starts as disabled in UIC_OnReadyToShow and is
    /// never set to existing, which means "keep whatever is showing".
    /// </summary>
    public BusyOverlay.BusyOverlayMode currentMode;
    /// <summary>
    /// Timestamp taken when a rotating-tips layout was built; ClearWaitMessage subtracts it from
    /// the current time.
    /// </summary>
    private long _timeTipsLastShownMS;
    /// <summary>
    /// Help images matched by index to _tipLocalizationKeys, so both lists must keep the same order
    /// and length (nine each).
    /// </summary>
    private iGUIImage[] _tipImages;
    /// <summary>
    /// Cached length of _tipImages, used as the exclusive upper bound for random tip indices.
    /// </summary>
    private int _tipCount;
    /// <summary>
    /// Index of the last FTUE loading entry shown; -1 means none has been shown yet.
    /// </summary>
    private int _currentLoadingImageIndex = -1;
    /// <summary>
    /// Handles from every texture load in this view, released in one call on destroy.
    /// </summary>
    private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
    /// <summary>
    /// Scrim opacity saved before the first override; -1 means nothing has been saved yet.
    /// </summary>
    private float _originalOpacity = -1f;
    /// <summary>
    /// Pairs a localization key for the loading message with a Resources path for its art.
    /// </summary>
    private class FTUELoadingValues
    {
        public string messageLocKey;
        public string imageName;
        public FTUELoadingValues(string messageLocKey, string imageName)
        {
            this.messageLocKey = messageLocKey;
            this.imageName = imageName;
        }
    }
    private static string[] _tipLocalizationKeys = new string[]
    {
        "HELPOVERLAY_PANEL_1_2",
        "CONSUME_FTUE_CONSUME_HOW_TO",
        "HELPOVERLAY_PANEL_3_2",
        "HELPOVERLAY_PANEL_3_3",
        "HELPOVERLAY_PANEL_4_0",
        "HELPOVERLAY_PANEL_4_1",
        "HELPOVERLAY_PANEL_4_2",
        "HELPOVERLAY_PANEL_4_3",
        "HELPOVERLAY_PANEL_4_4"
    };
    /// <summary>
    /// Candidate FTUE loading screens; GetNewFTUELoadingValues never picks the same entry twice in
    /// a row.
    /// </summary>
    private static readonly BusyOverlayView.FTUELoadingValues[] BACKGROUND_NAMES = new BusyOverlayView.FTUELoadingValues[]
    {
        new BusyOverlayView.FTUELoadingValues("LOADING_MESSAGE_FTUE_01", "LoadingArt/loadingart1"),
        new BusyOverlayView.FTUELoadingValues("LOADING_MESSAGE_FTUE_02", "LoadingArt/loadingart2"),
        new BusyOverlayView.FTUELoadingValues("LOADING_MESSAGE_FTUE_03", "LoadingArt/loadingart3"),
        new BusyOverlayView.FTUELoadingValues("LOADING_MESSAGE_FTUE_04", "LoadingArt/loadingart4"),
        new BusyOverlayView.FTUELoadingValues("LOADING_MESSAGE_FTUE_05", "LoadingArt/loadingart5")
    };
    private BusyOverlayElements Elements
    {
        get
        {
            return (BusyOverlayElements)this._elements;
        }
    }
    public override bool GU_TopUIHomeButtonEnabled()
    {
        return false;
    }
    public override bool GU_TopUIEnabled()
    {
        return false;
    }
    public override bool Modal
    {
        get
        {
            return true;
        }
    }
    public override int InitialDepth
    {
        get
        {
            return 100;
        }
    }
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        this.SetPrefab("Prefabs/BusyOverlayV");
        this.SetUseBuiltInResources(true);
        return base.UIC_Initialize(callback);
    }
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        // Releases every handle added by UIC_OnReadyToShow and ShowInterstitial before the base
        // teardown runs.
        ResourceCacheUtil.ReleaseAndClearResourceHandles(this._textureHandles);
        return base.UIC_Destroy(callback);
    }
    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();
        this._tipImages = new iGUIImage[]
        {
            this.Elements.HelpOverlayPanel_1_3,
            this.Elements.HelpOverlayPanel_2_2,
            this.Elements.HelpOverlayPanel_3_3,
            this.Elements.HelpOverlayPanel_3_4,
            this.Elements.HelpOverlayPanel_4_1,
            this.Elements.HelpOverlayPanel_4_2,
            this.Elements.HelpOverlayPanel_4_3,
            this.Elements.HelpOverlayPanel_4_4,
            this.Elements.HelpOverlayPanel_4_5
        };
        this.currentMode = BusyOverlay.BusyOverlayMode.disabled;
        // Preloads the texture of each interstitial with a positive weight into the shared
        // interstitial image, whether or not that interstitial is active. Each load adds its
        // handle to _textureHandles.
        using (List<InterstitialMessageDO>.Enumerator enumerator = this._domain.InterstitialMessages.InterstitialMessages.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                InterstitialMessageDO message = enumerator.Current;
                if (message.LoadingScreenWeight > 0)
                {
                    ResourceCacheUtil.LoadTextureIntoIGUIImage(
                        message.TextureKey, this.Elements.BusyOverlay_InterstitialImage, this._textureHandles,
                        null, null, true);
                }
            }
        }
        this._tipCount = this._tipImages.Length;
    }
    public override void SetPassiveInputMode(bool passive)
    {
    }
    public bool IsWaitMessageShowing()
    {
        // True only while the view is visible in one of the two modes that display a wait message;
        // disabled and existing count as not showing.
        return this.Visible && (this.currentMode == BusyOverlay.BusyOverlayMode.rotatingTips || 
            this.currentMode == BusyOverlay.BusyOverlayMode.darkenedScreen);
    }
    public void ShowWaitMessage(BusyOverlay.BusyOverlayMode mode, string tipsMessageKey, UIC_Callback onShownCallback = null)
    {
        // For darkened screens, a non-negative override from UIC replaces the scrim opacity. The
        // original opacity is saved only once, so repeated overrides don't overwrite it. Without
        // an override the saved value is restored, but only if it is above zero.
        if (mode == BusyOverlay.BusyOverlayMode.darkenedScreen)
        {
            float scrimOpacityOverride = UIC.GetScrimOpacityOverride();
            if (scrimOpacityOverride >= 0f)
            {
                if (this._originalOpacity < 0f)
                {
                    this._originalOpacity = this.Elements.DarkenedScreen_BackgroundImage.opacity;
                }
                this.Elements.DarkenedScreen_BackgroundImage.opacity = scrimOpacityOverride;
            }
            else if (this._originalOpacity > 0f)
            {
                this.Elements.DarkenedScreen_BackgroundImage.opacity = this._originalOpacity;
            }
        }
        // The layout is rebuilt only when the view is inactive or the mode changes, so repeated
        // calls with the same mode leave the current tip in place.
        if (!this.Active || this.currentMode != mode)
        {
            switch (mode)
            {
                // existing makes no layout change, and the check below keeps it from replacing
                // currentMode.
                case BusyOverlay.BusyOverlayMode.existing:
                    break;
                case BusyOverlay.BusyOverlayMode.rotatingTips:
                {
                    this.Elements.DarkenedScreenContainer.enabled = false;
                    this.Elements.TipsContainer.enabled = true;
                    this.Elements.TipsLoadingIndicator.enabled = true;
                    this.Elements.WaitingLabel.label.text = this._localizationManager.Localize(tipsMessageKey);
                    // The FTUE layout is used only when a player is loaded and has not completed
                    // the first-time experience; a null player falls back to normal tips.
                    bool active;
                    if (this._domain.Player != null)
                    {
                        active = !this._domain.Player.FTUEComplete;
                    }
                    else
                    {
                        active = false;
                    }
                    this.Elements.ClickCatcherFTUEMessageContainer.setEnabled(active);
                    this.Elements.ClickCatcherFTUELoadingImage.setEnabled(active);
                    this.Elements.BusyOverlayTipsImageContainer.setEnabled(false);
                    this.Elements.BusyOverlay_InterstitialContainer.setEnabled(false);
                    this.Elements.BusyOverlay_PleaseWaitContainer.setEnabled(true);
                    if (active)
                    {
                        this.ShowFtueTip();
                    }
                    else
                    {
                        this.ShowRandomTipOrInterstitial();
                    }
                    // Start time for the one-second minimum enforced by ClearWaitMessage.
                    this._timeTipsLastShownMS = this._timeInfo.GetCurrentTimestampMS();
                    break;
                }
                case BusyOverlay.BusyOverlayMode.darkenedScreen:
                    this.Elements.DarkenedScreenContainer.enabled = true;
                    this.Elements.DarkenedScreenLoadingIndicator.enabled = true;
                    this.Elements.TipsContainer.enabled = false;
                    break;
                default:
                    this.Elements.DarkenedScreenContainer.enabled = false;
                    this.Elements.TipsContainer.enabled = false;
                    break;
            }
        }
        if (mode != BusyOverlay.BusyOverlayMode.existing)
        {
            this.currentMode = mode;
        }
        // When the view is already visible, Show is skipped and the callback is invoked at once
        // with true, so callers are notified either way.
        if (!this.Visible)
        {
            base.Show(onShownCallback);
            return;
        }
        if (onShownCallback != null)
        {
            onShownCallback(this, true);
        }
    }
    public void ClearWaitMessage()
    {
        if (this.currentMode == BusyOverlay.BusyOverlayMode.rotatingTips)
        {
            // The remaining wait is one second minus the elapsed time, clamped at zero. With 400
            // ms elapsed the delay is 1 - 0.4 = 0.6 s; with 1500 ms it is -0.5, clamped to 0.
            float delay = this._timeInfo.GetCurrentTimestampMS() - this._timeTipsLastShownMS;
            delay = MIN_LOADING_DURATION_SECONDS - delay / 1000f;
            delay = Math.Max(0f, delay);
            this._coroutineCreator.DelayAction(new Action(this.ClearWaitMessageFadeFinished), delay);
            return;
        }
        this.ClearWaitMessageFadeFinished();
    }
    
    private void ClearWaitMessageFadeFinished()
    {
        // Hides only when BusyOverlay reports nothing else showing, so another request can keep
        // the overlay up after a delayed clear.
        if (!BusyOverlay.IsAnyShowing())
        {
            this.Hide();
        }
    }
    public void ShowRandomTipOrInterstitial()
    {
        // Weighted pick: the config's tip weight plus the weights of active interstitials form the
        // range for a single roll.
        int tipWeight = this._config.GetTipLoadingScreenWeight();
        int totalWeight = tipWeight;
        using (List<InterstitialMessageDO>.Enumerator enumerator = this._domain.InterstitialMessages.InterstitialMessages.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                InterstitialMessageDO message = enumerator.Current;
                if (message.Active)
                {
                    totalWeight += message.LoadingScreenWeight;
                }
            }
        }
        // The integer form of Range excludes its maximum. Example: tip weight 50 and active
        // weights 30 and 20 give a total of 100. A roll of 65 skips tips, becomes 15 and selects
        // the first message. A roll of 85 becomes 35, then 5 after subtracting 30, and selects the
        // second.
        int roll = UnityEngine.Random.Range(0, totalWeight);
        if (roll < tipWeight)
        {
            int tipIndex = UnityEngine.Random.Range(0, this._tipCount);
            this.ShowTip(tipIndex);
        }
        else
        {
            roll -= tipWeight;
            using (List<InterstitialMessageDO>.Enumerator enumerator = this._domain.InterstitialMessages.InterstitialMessages.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    InterstitialMessageDO message = enumerator.Current;
                    // Inactive messages are skipped here just as when summing the total, which
                    // keeps the roll ranges aligned.
                    if (message.Active)
                    {
                        if (roll < message.LoadingScreenWeight)
                        {
                            this.ShowInterstitial(message);
                            break;
                        }
                        roll -= message.LoadingScreenWeight;
                    }
                }
            }
        }
    }
    public void ShowTip(int tipIndex)
    {
        this.Elements.BusyOverlayTipsImageContainer.setEnabled(true);
        // tipIndex must be a valid index into both _tipLocalizationKeys and _tipImages.
        this.Elements.TipLabel.label.text = this._localizationManager.Localize(BusyOverlayView._tipLocalizationKeys[tipIndex]);
        // Enables only the image at tipIndex and disables all the others.
        for (int i = 0; i < this._tipImages.Length; i++)
        {
            this._tipImages[i].setEnabled(i == tipIndex);
        }
    }
    public void ShowInterstitial(InterstitialMessageDO message)
    {
        this.Elements.BusyOverlay_InterstitialContainer.setEnabled(true);
        this.Elements.BusyOverlay_PleaseWaitContainer.setEnabled(false);
        this.Elements.BusyOverlay_InterstitialHeaderLabel.label.text = this._localizationManager.Localize(message.TitleKey);
        this.Elements.BusyOverlay_InterstitialTextLabel.label.text = this._localizationManager.Localize(message.LoadingScreenTextKey);
        this.Elements.BusyOverlay_InterstitialSubtextLabel.label.text = this._localizationManager.Localize(message.LoadingScreenSubtextKey);
        // A non-positive ExpireTime means there is no deadline, so the duration label is hidden.
        if (message.ExpireTime <= 0L)
        {
            this.Elements.BusyOverlay_InterstitialDurationLabel.setEnabled(false);
        }
        else
        {
            this.Elements.BusyOverlay_InterstitialDurationLabel.setEnabled(true);
            // Time left is ExpireTime minus the server-adjusted current time, floored at zero. An
            // ExpireTime of 1000 against a current time of 940 gives 60, and an expiry in the past
            // shows 0.
            long secondsLeft = message.ExpireTime - this._domain.DeviceInfo.ServerAdjustedCurrentTime;
            secondsLeft = Mathf.Max((int)secondsLeft, 0);
            this.Elements.BusyOverlay_InterstitialDurationLabel.label.text = TimeUtil.ShortTimeString(secondsLeft);
        }
        // The handle is added to _textureHandles so it is released on destroy.
        ResourceCacheUtil.LoadTextureIntoIGUIImage(message.TextureKey, this.Elements.BusyOverlay_InterstitialImage,
            this._textureHandles, null, null, true);
    }
    
    private void ShowFtueTip()
    {
        BusyOverlayView.FTUELoadingValues values = this.GetNewFTUELoadingValues();
        this.Elements.ClicCatcherFTUELoadingMessage.label.text = this._localizationManager.Localize(values.messageLocKey);
        // Keeps the previous texture so it can be unloaded after the swap.
        Texture image = this.Elements.ClickCatcherFTUELoadingImage.image;
        Texture texture = Resources.Load(values.imageName) as Texture;
        // A failed load is logged but still assigned, which leaves the image empty.
        if (texture == null)
        {
            this.LogWarning("Not able to load the new FTUE loading image " + values.imageName, null);
        }
        this.Elements.ClickCatcherFTUELoadingImage.image = texture;
        // The old texture is unloaded only after the element no longer references it.
        if (image != null)
        {
            Resources.UnloadAsset(image);
        }
    }
    
    private BusyOverlayView.FTUELoadingValues GetNewFTUELoadingValues()
    {
        // Steps forward 1 to 4 places (Range excludes its maximum), modulo 5, so the same art
        // never repeats consecutively. From -1 the first pick is 0 to 3; from 3 with a step of 4,
        // the result is (3 + 4) % 5 = 2.
        this._currentLoadingImageIndex = (this._currentLoadingImageIndex + UnityEngine.Random.Range(1, BusyOverlayView.BACKGROUND_NAMES.Length)) % BusyOverlayView.BACKGROUND_NAMES.Length;
        return BusyOverlayView.BACKGROUND_NAMES[this._currentLoadingImageIndex];
    }
}
