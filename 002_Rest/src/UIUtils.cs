using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using iGUI;
using iTween = iTweeniGUI;

/// <summary>
/// A collection of convenience methods related to UI and UI elements
/// </summary>
class UIUtils
{
    private const string CLAIM_KEY = "ALLY_CODE_INCENTIVE_CLAIM_BUTTON";
    private const string FIND_KEY = "STORE_FIND_BUTTON";
    #region UI Style Colors
    /// <summary>
    /// Channels are divided by 255 to turn 0-255 byte values into Unity's 0-1 float range, e.g. 231
    /// / 255 is about 0.906.
    /// </summary>
    public static readonly Color StyleYellow = new Color(1.0f, 231.0f / 255.0f, 76.0f / 255.0f);
    public static readonly Color StyleRed = new Color(232.0f / 255.0f, 43.0f / 255.0f, 43.0f / 255.0f);
    public static readonly Color StyleGreen = new Color(77.0f / 255.0f, 136.0f / 255.0f, 52.0f / 255.0f);
    public static readonly Color StyleBrightRed = new Color(1f, 0, 0);
    public static readonly Color StyleBrightGreen = new Color(34.0f / 255.0f, 204.0f / 255.0f, 43.0f / 255.0f);
    /// <summary>
    /// Indexed by leaderboard bracket; any index outside 0..Length-1 falls back to a
    /// caller-supplied or no-bracket colour.
    /// </summary>
    public static Color[] LeaderboardBracketColors = new Color[] {
        new Color(0.35294f,  1, 0), //green
        new Color(1, 0.282353f,  0), //red
        new Color(1, 0.77647f,  0), //yellow
        Color.white, //base
        new Color(1, 0.5647f,  0) //orange
    };
    /// <summary>
    /// Used when a bracket index has no entry in LeaderboardBracketColors.
    /// </summary>
    static private readonly Color _rankColorNoBracket = new Color(1f, 0, 0.45884f);
    #endregion
    /// <summary>
    /// Creates a effect that oscillates between two opacities
    /// </summary>
    /// <param name="element">Element to apply effect to</param>
    /// <param name="fromOpacity">Beginning value in oscillation</param>
    /// <param name="toOpacity">Ending value in oscillation</param>
    /// <param name="time">Time of one iteration of the oscillation</param>
    public static void PulseElement(iGUIElement element, float fromOpacity, float toOpacity, float time)
    {
        // iTween calls "setOpacity" on the element's GameObject each update, and pingPong runs
        // from->to->from indefinitely.
        Hashtable args = new Hashtable();
        args.Add("time", time);
        // Ignoring time scale keeps the pulse running while the game is paused with a time scale
        // of zero.
        args.Add("ignoretimescale", true);
        args.Add("from", fromOpacity);
        args.Add("to", toOpacity);
        args.Add("onUpdate", "setOpacity");
        args.Add("looptype", iTween.LoopType.pingPong);
        iTween.ValueTo(element.gameObject, args);
    }
    /// <summary>
    /// Spins the element a full 0 to 360 degrees every "time" seconds, restarting at 0 each loop,
    /// unaffected by time scale.
    /// </summary>
    public static void RotateElement(iGUIElement element, float time)
    {
        Hashtable args = new Hashtable();
        args.Add("time", time);
        args.Add("ignoretimescale", true);
        args.Add("from", 0.0f);
        args.Add("to", 360.0f);
        args.Add("onUpdate", "setRotation");
        args.Add("looptype", iTween.LoopType.loop);
        iTween.ValueTo(element.gameObject, args);
    }
    /// <summary>
    /// Gets the coordinates of the input on the screen
    /// </summary>
    /// <returns>Input's x & y coordinates</returns>
    public static Vector2 GetInputCoordinates()
    {
        Vector2 inputPosition;
        // The editor always reads the mouse, even when no button is held.
        if (Application.isEditor)
        {
            inputPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        else if (Input.touchCount > 0)
        {
            inputPosition = Input.GetTouch(0).position;
        }
        else
        {
            // With no touch on a device the result is the origin, so swipe checks against a real
            // down position will measure distance to (0,0).
            inputPosition = Vector2.zero;
        }
        return inputPosition;
    }
    /// <summary>
    /// Determines if a swipe is a click
    /// </summary>
    /// <param name="downPosition">The down position's x and y</param>
    /// <param name="tolerance">A scaler for how much a swipe needs to be to be considered a click</param>
    public static bool IsWithinSwipeTolerance(Vector2 downPosition, float tolerance = SWIPE_TOLERANCE)
    {
        // Tolerance is a fraction of screen height, so at 1080 px high the default 0.05 allows
        // moves under 54 px to count as a click.
        float swipeDist = (GetInputCoordinates() - downPosition).magnitude;
        return swipeDist < Screen.height * tolerance;
    }
    /// <summary>
    /// Determines if two positions lie on the same side of the line through a and b
    /// </summary>
    public static bool IsOnSameSide(Vector3 p1, Vector3 p2, Vector3 a, Vector3 b)
    {
        // The two cross products point the same way when p1 and p2 are on the same side; a point
        // on the line gives zero and counts as same side.
        return (Vector3.Dot(Vector3.Cross(b - a, p1 - a), Vector3.Cross(b - a, p2 - a)) >= 0);
    }
    /// <summary>
    /// Determines if a given drag should be handled because it's within a given area
    /// </summary>
    /// <param name="container">Container of the dragable area</param>
    /// <param name="lastPosition">The last position of the drag</param>
    /// <param name="currentPosition">The current position of the drag</param>
    /// <returns>True if the drag is in the allowed area</returns>
    public static bool IsDragInAcceptableArea(Rect container, Vector3 lastPosition, Vector3 currentPosition)
    { //this should return true when the user is on the other side of the screen
        // Any point past the container's right edge accepts the drag at once.
        if (container.xMax < lastPosition.x || container.xMax < currentPosition.x)
        {
            return true;
        }
        else
        {
            // a and b are the top and bottom of the container's right edge; the three side tests
            // check that currentPosition lies inside the triangle formed by a, b and lastPosition.
            Vector3 a = new Vector3(container.xMax, container.yMin);
            Vector3 b = new Vector3(container.xMax, container.yMax);
            return IsOnSameSide(currentPosition, lastPosition, a, b) &&
                IsOnSameSide(currentPosition, a, lastPosition, b) &&
                IsOnSameSide(currentPosition, b, a, lastPosition);
        }
    }
    /// <summary>
    /// Moves the slide panel to the previous or next panel depending on the swipe gesture
    /// </summary>
    /// <param name="slidePanel">Panel to change </param>
    public static void ChangePanel(iGUISlidePanel slidePanel)
    {
        int toPanel = slidePanel.activePanel;
        // A left swipe goes back and stops at the first panel through the clamp, while any other
        // gesture goes forward and wraps from the last panel to 0.
        if (GestureManager.gestureId == GestureManager.SwipeLeft)
        {
            toPanel--;
        }
        else
        {
            toPanel++;
            if (toPanel >= slidePanel.itemCount)
            {
                toPanel = 0;
            }
        }
        // Keeps the index in range when a left swipe on panel 0 yields -1.
        toPanel = Mathf.Clamp(toPanel, 0, slidePanel.itemCount - 1);
        slidePanel.setActivePanel(toPanel);
    }

    public static bool BracketIndexHasRewardColor(int bracket)
    {
        return bracket >= 0 && bracket < LeaderboardBracketColors.Length;
    }

    public static Color FindRewardBracketColor(int bracket)
    {
        return FindRewardBracketColor(bracket, _rankColorNoBracket);
    }
    public static Color FindRewardBracketColor(int bracket, Color defaultUnbracketedColor)
    {
        if (BracketIndexHasRewardColor(bracket))
            return LeaderboardBracketColors[bracket];
        return defaultUnbracketedColor;
    }

    /// <summary>
    /// Turns the interpolated float into the integer shown; AnimateText uses Mathf.FloorToInt when
    /// none is given.
    /// </summary>
    public delegate int TextEasingDelegate(float count);

    /// <summary>
    /// Animates text (typically an iGUILabel) transitioned from a starting value to an ending value
    /// </summary>
    /// <param name="guiLabel">Label to bull the text from</param>
    /// <param name="startValue">Value to start animating from</param>
    /// <param name="endValue">Value to end at</param>
    /// <param name="maxValue">Maximum value to stop animating at</param>
    /// <param name="textAnimationDuration">Duration of the animation</param>
    /// <returns>Enumartor for coroutine to animate the text</returns>
    public static IEnumerator AnimateText(iGUILabel guiLabel, int startValue, int endValue, int maxValue = -1, float textAnimationDuration = UIUtils.DEFAULT_TEXT_ANIMATION_DURATION, TextEasingDelegate formula = null, Color? transitionColor = null)
    {
        // Time.time is scaled time, so the animation stalls while the time scale is zero.
        float startTime = Time.time;
        guiLabel.label.text = startValue.ToString();

        //to avoid jitter, wait till the next frame to transition as value transitions will likely use .Configure(), which is a LateUpdate style thing
        yield return null;
        
        // The original colour is restored after the loop, so the transition colour lasts only for
        // the animation.
        Color originalLabelColor = guiLabel.labelColor;
        if (transitionColor != null)
        {
            guiLabel.labelColor = (Color)transitionColor;
        }
        if (formula == null)
            formula = Mathf.FloorToInt;
        // A duration of zero or less skips the loop and shows endValue at once.
        while (Time.time - startTime < textAnimationDuration)
        {
            // Linear interpolation: start 0, end 100, duration 2 s, 0.5 s elapsed gives 25.
            int currentValue = formula(startValue + ((Time.time - startTime) / textAnimationDuration) * (endValue - startValue));

            // -1 is the marker for "no maximum"; any other value, even a real -1 cap, is shown as
            // "value / max".
            if (maxValue == -1)
            {
                guiLabel.label.text = currentValue.ToString();
            }
            else
            {
                guiLabel.label.text = string.Format("{0} / {1}", currentValue.ToString(), maxValue.ToString());
            }
            yield return null;
        }
        // The final text is set explicitly because the last frame of the loop may stop short of
        // endValue.
        if (maxValue == -1)
        {
            guiLabel.label.text = endValue.ToString();
        }
        else
        {
            guiLabel.label.text = string.Format("{0} / {1}", endValue.ToString(), maxValue.ToString());
        }

        guiLabel.labelColor = originalLabelColor;
    }
    public static string BuildBadgeDisplayString(int numberOfItems)
    {
        // Zero or negative gives an empty badge, 1 to 3 gives the number, and anything above 3
        // gives "3+".
        return numberOfItems <= 3 ? numberOfItems > 0 ? numberOfItems.ToString() : string.Empty : "3+";
    }
    public static void SetupStoreButton(iGUILabel priceLabel, iGUILabel fullLabel, iGUIImage currencyIcon, StoreItemDO storeItem, out string currencyIconName)
    {
        // Stays empty unless the priced branch runs, so callers should load an icon only when this
        // is non-empty.
        currencyIconName = string.Empty;
        // Voucher currencies are checked first, so a voucher offer shows find or claim text even
        // when its price is 0.
        if (Injector.Instance.Get<Domain>().PackVoucherDefinitions.GetVoucherDefinition(storeItem.Offer.CurrencyType) != null)
        {
            priceLabel.setEnabled(false);
            currencyIcon.setEnabled(false);
            fullLabel.setEnabled(true);

            // With no voucher of this type on hand the button offers to find one; otherwise it
            // offers to claim.
            fullLabel.label.text = Injector.Instance.Get<Domain>().Player.CurrencyOnHand(storeItem.Offer.CurrencyType) <= 0 ?
                LocalizationManager.Instance.Localize(FIND_KEY) :
                LocalizationManager.Instance.Localize(CLAIM_KEY);

        }
        else if (storeItem.Offer.Price == 0)
        {
            priceLabel.setEnabled(false);
            currencyIcon.setEnabled(false);
            fullLabel.setEnabled(true);
            fullLabel.label.text = LocalizationManager.Instance.Localize("STORE_PACK_FREE");
        }
        else if (storeItem.Offer.CurrencyType == (int)CurrencyEnum.Real_World_Currency)
        {
            priceLabel.setEnabled(false);
            currencyIcon.setEnabled(false);
            fullLabel.enabled = true;

            fullLabel.label.text = LocalizationManager.Instance.Localize(
                storeItem.Offer.CostKey != null ? storeItem.Offer.CostKey : storeItem.Id.Replace("-", "_") + "_cost");
        }
        else
        {
            fullLabel.setEnabled(false); //the order these are run is important due to shared pipeline's localization
            priceLabel.setEnabled(true);
            priceLabel.label.text = storeItem.Offer.Price.ToString();
            currencyIcon.setEnabled(true);
            currencyIconName = CurrencyEnumHelper.GetIconFromInventoryId(storeItem.Offer.CurrencyType, true);
        }
    }

    const float SWIPE_TOLERANCE = 0.05f;
    const float DEFAULT_TEXT_ANIMATION_DURATION = 2f;

    private static GUIStyle CreateTextGUIStyle(bool centered)
    {
        GUIStyle guiStyle = new GUIStyle();
        if (centered)
        {
            guiStyle.alignment = TextAnchor.UpperCenter;
        }
        else
        {
            guiStyle.alignment = TextAnchor.UpperLeft;
        }
        // All four interaction states share white text, so the label never changes colour on
        // hover, press or focus.
        guiStyle.normal.textColor = guiStyle.active.textColor = guiStyle.hover.textColor = guiStyle.focused.textColor = Color.white;
        guiStyle.wordWrap = true;
        guiStyle.richText = true;
        guiStyle.font = LocalizationManager.LoadAlternativeFontToInquisition();
        return guiStyle;
    }
    public static float CreateScrollAreaLabel(string data, iGUIContainer parentContainer, int fontSize, bool allowDynamicFontSize, string labelPrefixName = "", bool addLine = false, float? width = null, Vector2? position = null, bool centered = false)
    {
        Vector2 positionVal = new Vector2(0.0f, 0.0f);
        if (position != null)
        {
            positionVal = (Vector2)position; ;
        }
        GameObject rowLabelGameObject = new GameObject();
        if (!string.IsNullOrEmpty(labelPrefixName))
        {
            rowLabelGameObject.name = labelPrefixName + " - Label";
        }
        else
        {
            // Without a prefix the name uses the next child index, e.g. a parent with 2 children
            // gives "3 - Label".
            rowLabelGameObject.name = (parentContainer.gameObject.transform.childCount + 1).ToString() + " - Label";
        }
        iGUILabel rowLabel = rowLabelGameObject.AddComponent<iGUILabel>();
            
        rowLabel.style = CreateTextGUIStyle(centered);
        rowLabel.hoverStyle = CreateTextGUIStyle(false);
        GUIContent content = new GUIContent(data);
        rowLabel.label = content;
            
        // An explicit width overrides the parent's width for text wrapping and height.
        float parentContainerWith = parentContainer.rect.width;
        if (width != null)
        {
            parentContainerWith = (float)width;
        }

        // The height is measured before the label is reparented and positioned, and it is returned
        // so callers can stack rows.
        float fontHeight = rowLabel.ConfigureNonRelativeLabelHeight(parentContainerWith, fontSize, allowDynamicFontSize, addLine);
        rowLabel.forceReparentToContainer(parentContainer, false);
        rowLabel.setPosition(positionVal);
        return fontHeight;
    }
    public static float CreateScrollAreaLabel_Old(string data, iGUIContainer parentContainer, float relativeFontCharacterDensityFactor,
        string labelPrefixName = "", bool addLine = false, float? width = null, Vector2? position = null)
    {
        Vector2 positionVal = new Vector2(0.0f, 0.0f);
        if (position != null)
        {
            positionVal = (Vector2)position; ;
        }
        GameObject rowLabelGameObject = new GameObject();
        if (!string.IsNullOrEmpty(labelPrefixName))
        {
            rowLabelGameObject.name = labelPrefixName + " - Label";
        }
        else
        {
            rowLabelGameObject.name = (parentContainer.gameObject.transform.childCount + 1).ToString() + " - Label";
        }
        iGUILabel rowLabel = rowLabelGameObject.AddComponent<iGUILabel>();
            
        rowLabel.style = CreateTextGUIStyle(false);
        rowLabel.hoverStyle = CreateTextGUIStyle(false);
        GUIContent content = new GUIContent(data);
        rowLabel.label = content;
            
        float fontWidth = parentContainer.rect.width;
        if (width != null)
        {
            fontWidth = (float)width;
        }
        // The font size comes from width per character-density unit, e.g. 300 / 20 gives size 15.
        int fontSize = Mathf.FloorToInt(fontWidth / relativeFontCharacterDensityFactor);
        float fontHeight = rowLabel.ConfigureNonRelativeLabelHeight(fontWidth, fontSize, true, addLine);
        rowLabel.forceReparentToContainer(parentContainer, false);
        rowLabel.setPosition(positionVal);
        return fontHeight;
    }
    public static int GetNumberOfUsableVouchers()
    {
        Domain domain = Injector.Instance.Get<Domain>();
        List<int> vouchers = domain.Player.GetAllVoucherTypesInWallet();
        // Counts store items whose offer currency matches a voucher type the player holds; each
        // matching item counts once.
        return domain.Store.StoreItems.Count(item => vouchers.Contains(item.Value.Offer.CurrencyType));
    }
    #region Screenshot

    public delegate void ScreenCapturedCallback(byte[] bytes);

    /// <summary>
    /// Must run as a coroutine, since it waits for the end of the frame before reading the back
    /// buffer.
    /// </summary>
    public static IEnumerator CaptureScreen(Rect area, ScreenCapturedCallback callback)
    {
        // We should only read the screen after all rendering is complete
        yield return new WaitForEndOfFrame();

        // Create a texture the size of the area, RGB24 format
        Texture2D texture = new Texture2D((int)area.width, (int)area.height, TextureFormat.RGB24, false);

        // The area is read from the screen at the time of the call; width and height are truncated
        // to whole pixels for the texture.
        texture.ReadPixels(area, 0, 0, false); // Apply pixels to texture
        texture.Apply();

        // Grab the PNG's bytes
        byte[] bytes = texture.EncodeToPNG();
        // Cleanup
        UnityEngine.Object.Destroy(texture);
        // The texture is destroyed before the callback, so the callback receives only the PNG
        // bytes.
        callback(bytes);
    }
    #endregion
}
