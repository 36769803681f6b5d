/*
 * Shows an immediate-mode GUI boot menu whose text field lets the user replace the asset path, and
 * with it possibly the asset version, before startup continues. Initialize stores the completion
 * callback, seeds the field from the domain settings and enables the component, which starts the
 * OnGUI calls; Awake keeps it disabled until then. OnGUI builds layout and styles once, then draws
 * the box, field and two buttons, and either button calls Complete, which writes the settings back
 * and then invokes the stored callback. IsActivated is static, so it can be checked before any
 * instance exists.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class BootMenuUI: MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
    private const int DRAW_DEPTH = -9999;

    private const string BUTTON_LEFT_TEXT = "OK, Skip FTUE";
    private const string BUTTON_RIGHT_TEXT = "OK";
    private const string TITLE_TEXT = "Boot Menu";

    private const int BOX_RECT_WIDTH = 600;
    private const int BOX_RECT_HEIGHT = 150;
    private const int BOX_FONT_SIZE = 22;
    private const bool BOX_WORD_WRAP = true;
    private const int TEXTFIELD_RECT_WIDTH = 550;
    private const int TEXTFIELD_RECT_HEIGHT = 35;
    private const int TEXTFIELD_FONT_SIZE = 13;
    private const bool TEXTFIELD_WORD_WRAP = true;
    private const int BUTTON_RECT_WIDTH = 150;
    private const int BUTTON_RECT_HEIGHT = 30;
    private const int BUTTON_FONT_SIZE = 13;
    private const bool BUTTON_WORD_WRAP = true;

    private static readonly Regex ASSET_VERSION_REGEX = new Regex(@"/(\d+)/");
    private static readonly Color BG_COLOR = new Color(0.8f, 0.8f, 0.8f, 1.0f);

    /// <summary>
    /// Computed once, when the type is initialized, from the screen width at that moment; on a
    /// 1920-pixel-wide screen the box starts at (1920 - 600) / 2 = 660, which centres it.
    /// </summary>
    private static readonly int BOX_X_OFFSET = (Screen.width - BOX_RECT_WIDTH) / 2;
    private static readonly int BOX_Y_OFFSET = 100;
    private static readonly RectOffset BOX_RECT_OFFSET = new RectOffset(15, 15, 15, 15);
    private static readonly Color BOX_FONT_COLOR = new Color(0.8f, 0.8f, 0.8f, 1.0f);
    private static readonly TextAnchor BOX_ALIGNMENT = TextAnchor.UpperCenter;

    private static readonly int TEXTFIELD_X_OFFSET = (Screen.width - TEXTFIELD_RECT_WIDTH) / 2;
    private static readonly int TEXTFIELD_Y_OFFSET = BOX_Y_OFFSET + 60;
    private static readonly Color TEXTFIELD_FONT_COLOR = new Color(0.6f, 0.6f, 0.6f, 1.0f);
    private static readonly TextAnchor TEXTFIELD_ALIGNMENT = TextAnchor.MiddleLeft;

    private static readonly int BUTTON_X_OFFSET = (Screen.width - BUTTON_RECT_WIDTH) / 2;
    private static readonly int BUTTON_Y_OFFSET = BOX_Y_OFFSET + 110;
    private static readonly Color BUTTON_FONT_COLOR = new Color(0.6f, 0.6f, 0.6f, 1.0f);
    private static readonly TextAnchor BUTTON_ALIGNMENT = TextAnchor.MiddleCenter;

    private const float TOUCH_RECT_DELTA = 160.0f;
    /// <summary>
    /// Two 160-pixel squares in GUI space, where y grows downward: the first is the bottom-left
    /// corner, the second the top-right corner.
    /// </summary>
    private static readonly Rect[] TOUCH_RECTS = new Rect[]
    {
        new Rect(0, Screen.height - TOUCH_RECT_DELTA, TOUCH_RECT_DELTA, TOUCH_RECT_DELTA),
        new Rect(Screen.width - TOUCH_RECT_DELTA, 0, TOUCH_RECT_DELTA, TOUCH_RECT_DELTA)
    };

    [Inject] private Domain _domain;

    private Rect _boxRect;
    private Rect _textfieldRect;
    private Rect _buttonLeft;
    private Rect _buttonRight;

    private GUIStyle _boxStyle;
    private GUIStyle _textfieldStyle;
    private GUIStyle _buttonStyle;

    private InstanceInitializedCallback _initializedCallback;
    private bool _isSetup;
    private string _overrideValue;

    public void Reset()
    {
        this.DestroyAll();
    }

    private void Awake()
    {
        // Disabled at wake so OnGUI draws nothing until Initialize enables the component.
        enabled = false;
    }

    public void Initialize(InstanceInitializedCallback initializedCallback = null)
    {
        this.Log("Showing boot menu");

        _initializedCallback = initializedCallback;
        // The field starts with the current path, so Complete can detect an edit by comparing
        // against it.
        _overrideValue = _domain.Settings.FullAssetPath;

        enabled = true;
    }

    public void OnGUI()
    {
        // Styles copy GUI.skin, which Unity only allows inside OnGUI, so setup runs lazily here on
        // the first call.
        SetupUI();

        GUI.depth = DRAW_DEPTH;
        GUI.backgroundColor = BG_COLOR;

        GUI.Box(_boxRect, TITLE_TEXT, _boxStyle);
        
        _overrideValue = GUI.TextField(_textfieldRect, _overrideValue, _textfieldStyle);

        // Both buttons finish the menu; only the left one also sets AllowSkipFtue.
        bool allowSkipFtue = GUI.Button(_buttonLeft, BUTTON_LEFT_TEXT, _buttonStyle);
        bool start = GUI.Button(_buttonRight, BUTTON_RIGHT_TEXT, _buttonStyle);
        if (start || allowSkipFtue)
        {
            Complete(allowSkipFtue);
        }
    }

    private void Complete(bool allowSkipFtue = false)
    {
        // Disabling first stops further OnGUI calls, so a later frame cannot complete the menu a
        // second time.
        enabled = false;

        _domain.Settings.AllowSkipFtue = allowSkipFtue;
        
        // Settings change only when the text differs from the path it was seeded with; an
        // unchanged field leaves path and version alone.
        if (_overrideValue != _domain.Settings.FullAssetPath)
        {
            int assetVersion = _domain.Version.AssetVersion;

            // The first all-digit path segment becomes the new version, e.g. "cdn/assets/1234/ios"
            // yields 1234; without such a segment the current version is kept.
            Match assetMatch = ASSET_VERSION_REGEX.Match(_overrideValue);
            if (assetMatch.Success)
            {
                string assetVersionTemp = assetMatch.Groups[1].Value;

                try
                {
                    // Digits beyond the int range make Convert.ToInt32 throw OverflowException;
                    // the error is logged and the current version kept.
                    assetVersion = Convert.ToInt32(assetVersionTemp);
                }
                catch (Exception e)
                {
                    this.LogError("Unable to parse assetVersion: " + e);
                }
            }

            // Logged before the assignments below so the original path and version are still
            // readable.
            this.Log("Overriding to assetPath: " + _overrideValue + ", assetVersion: " + assetVersion + " ( original assetPath: " + _domain.Settings.FullAssetPath + ", assetVersion: " + _domain.Version.AssetVersion + " )");
            _domain.Settings.FullAssetPath = _overrideValue;
            _domain.Version.AssetVersion = assetVersion;
        }

        // The callback runs last, after the settings are updated, so whatever it starts sees the
        // overridden values.
        if(_initializedCallback != null)
        {
            _initializedCallback(this);
        }
    }

    private void SetupUI()
    {
        if (_isSetup)
            return;

        _boxRect = new Rect(BOX_X_OFFSET, BOX_Y_OFFSET, BOX_RECT_WIDTH, BOX_RECT_HEIGHT);
        _textfieldRect = new Rect(TEXTFIELD_X_OFFSET, TEXTFIELD_Y_OFFSET, TEXTFIELD_RECT_WIDTH, TEXTFIELD_RECT_HEIGHT);
        _buttonLeft = new Rect(BUTTON_X_OFFSET - 100f, BUTTON_Y_OFFSET, BUTTON_RECT_WIDTH, BUTTON_RECT_HEIGHT);
        _buttonRight = new Rect(BUTTON_X_OFFSET + 100f, BUTTON_Y_OFFSET, BUTTON_RECT_WIDTH, BUTTON_RECT_HEIGHT);

        _boxStyle = new GUIStyle(GUI.skin.box);
        _textfieldStyle = new GUIStyle(GUI.skin.textField);
        _buttonStyle = new GUIStyle(GUI.skin.button);

        // Set styles based on value
        _boxStyle.normal.textColor = BOX_FONT_COLOR;
        _boxStyle.fontSize = BOX_FONT_SIZE;
        _boxStyle.alignment = BOX_ALIGNMENT;
        _boxStyle.wordWrap = BOX_WORD_WRAP;
        _boxStyle.padding = BOX_RECT_OFFSET;

        _textfieldStyle.normal.textColor = TEXTFIELD_FONT_COLOR;
        _textfieldStyle.fontSize = TEXTFIELD_FONT_SIZE;
        _textfieldStyle.alignment = TEXTFIELD_ALIGNMENT;
        _textfieldStyle.wordWrap = TEXTFIELD_WORD_WRAP;

        _buttonStyle.normal.textColor = BUTTON_FONT_COLOR;
        _buttonStyle.fontSize = BUTTON_FONT_SIZE;
        _buttonStyle.alignment = BUTTON_ALIGNMENT;
        _buttonStyle.wordWrap = BUTTON_WORD_WRAP;

        _isSetup = true;
    }

    public static bool IsActivated()
    {
        // On device, activation needs at least two touches while the device lies face down; in the
        // editor, holding the left mouse button is enough.
        if (Input.touchCount >= 2 && Input.deviceOrientation == DeviceOrientation.FaceDown)
        {
            // Touch y is measured from the bottom, so it is flipped into the GUI space of
            // TOUCH_RECTS before testing.
            Vector2 touch0 = ScreenSpaceToGuiSpace(Input.GetTouch(0).position);
            Vector2 touch1 = ScreenSpaceToGuiSpace(Input.GetTouch(1).position);

            Log.Debug("touch0: " + touch0 + " touch1: " + touch1);
            Log.Debug("rect0: " + TOUCH_RECTS[0].ToString() + " rect1: " + TOUCH_RECTS[1].ToString());

            // Either finger order is accepted as long as one touch is in each corner; e.g. on a
            // 1080-high screen a touch at screen y 50 becomes GUI y 1030, inside the bottom-left
            // square spanning 920 to 1080 if x is under 160.
            if ((TOUCH_RECTS[0].Contains(touch0) && TOUCH_RECTS[1].Contains(touch1)) ||
                (TOUCH_RECTS[0].Contains(touch1) && TOUCH_RECTS[1].Contains(touch0)))
            {
                return true;
            }
        }
        else if (Application.isEditor && Input.GetMouseButton(0))
        {
            return true;
        }

        return false;
    }

    private static Vector2 ScreenSpaceToGuiSpace(Vector2 coords)
    {
        coords.y = Screen.height - coords.y;
        return coords;
    }
}
