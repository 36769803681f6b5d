/*
 * Holds the widgets of one unit tile and forwards its button's pointer events, passing the tile's
 * UnitId. The InWorld, Selected and Fortified setters always store their flag and show the
 * matching image when that image is assigned. When the image is not assigned, they set
 * operationsScheduled so that Start reapplies every stored flag through DoOperations. The progress
 * section switches between a gray and a blue bar, and swaps the active bar for a localized maxed
 * label once the value reaches the maximum.
 */
using UnityEngine;
using System;

public class UnitSmartElements : Elements
{
    [Inject]
    private LocalizationManager _lm;

    private const string MAXED_LOC_KEY = "UNIT_PROGRESS_BAR_MAXED";

    public iGUI.iGUIContainer UnitSmart;
    public iGUI.iGUIImage SelectionImage;
    public iGUI.iGUIImage UnitImage;
    public iGUI.iGUIImage InWorldImage;
    public iGUI.iGUIImage InSquadImage;
    public iGUI.iGUIContainer ProgressBarContainer;
    public iGUICGProgressBar UnitProgressBar;
    public iGUICGProgressBar UnitProgressBarBlue;
    public iGUI.iGUIContainer LevelContainer;
    public iGUI.iGUILabel UnitLevelLabel;
    public iGUI.iGUILabel MaxedLabel;
    public iGUI.iGUIImage CritImage;
    public iGUI.iGUIImage UnitPromoteIcon;
    public iGUI.iGUIButton UnitButton;
    public iGUI.iGUIImage FortifiedImage;

    /// <summary>
    /// Set by a flag setter that ran without its image; it is checked once, in Start.
    /// </summary>
    bool operationsScheduled = false;

    [HideInInspector]
    public string UnitId;
    [HideInInspector]
    public bool SquadElement;

    bool _validForView = true, _fortified = false;
    bool inWorld = false, selected = false;
    public bool InWorld
    { 
        get{return inWorld;}
        set{inWorld = value;
            if(InWorldImage != null) InWorldImage.enabled = value;
            else operationsScheduled = true;    
        }
    }
    public bool Selected
    {
        get { return selected; }
        set
        {
            selected = value;
            if (SelectionImage != null) SelectionImage.enabled = value;
            else operationsScheduled = true;
        }
    }
    public bool ValidForView
    {
        get { return _validForView; }
        // Unlike the other flags, this writes UnitSmart with no deferral, so UnitSmart must
        // already be assigned.
        set { _validForView = value; UnitSmart.enabled = value; }
    }
    public bool Fortified 
    {
        get { return _fortified; }
        set
        {
            _fortified = value;
	        if (FortifiedImage != null) FortifiedImage.enabled = value;
	        else operationsScheduled = true;
        }
    }

    /// <summary>
    /// The delegates start as empty lambdas so they can be invoked without subscribers. The null
    /// checks in the Call methods cover a caller assigning null.
    /// </summary>
    public Action<string> OnClickDown = a => { };
    public Action<string> OnClickUp = a => { };
    public Action<string> OnMouseOver = a => { };
    public Action<string> OnMouseOut = a => { };
    void Awake()
    {
        // Injection has to run first, since the next line uses _lm.
        this.Inject();
		MaxedLabel.label.text = _lm.Localize(MAXED_LOC_KEY);
    }

    void Start()
    {
        UnitButton.clickDownCallback = CallOnClick;
        UnitButton.clickUpCallback = CallOnClickUp;
        UnitButton.mouseOverCallback = CallOnMouseOver;
        UnitButton.mouseOutCallback = CallOnMouseOut;

        if (operationsScheduled) DoOperations();
    }

    void DoOperations()
    {
        // Assigning each property to itself reruns its setter against the stored value. The flag
        // is cleared at the end even if an image is still missing.
        InWorld = inWorld;
        Selected = selected;
        ValidForView = _validForView;
        Fortified = _fortified;
        operationsScheduled = false;
    }
    void CallOnClick(iGUI.iGUIElement caller)
    {
        if(OnClickDown != null) OnClickDown(UnitId);
    }
    void CallOnClickUp(iGUI.iGUIElement caller)
    {
        if (OnClickUp != null) OnClickUp(UnitId);
    }
    void CallOnMouseOver(iGUI.iGUIElement caller)
    {
        if (OnMouseOver != null) OnMouseOver(UnitId);
    }
    void CallOnMouseOut(iGUI.iGUIElement caller)
    {
        if (OnMouseOut != null) OnMouseOut(UnitId);
    }

    public void UseGrayProgressBar()
    {
        UnitProgressBar.enabled = true;
        UnitProgressBarBlue.enabled = false;
    }

    public void UseBlueProgressBar()
    {
        UnitProgressBar.enabled = false;
        UnitProgressBarBlue.enabled = true;
    }

    public void SetProgressBarValue(int min, int max, int val)
    {
        // Picks the gray bar if it is enabled and the blue one otherwise, so UseGrayProgressBar or
        // UseBlueProgressBar should be called before this.
        var currentProgressBar = UnitProgressBar.enabled ? UnitProgressBar : UnitProgressBarBlue;

        currentProgressBar.SetProgress(min, max, val);
        // Maxed only on exact equality. With min 0 and max 10, a val of 10 hides the bar and shows
        // the label, while 9 keeps the bar visible.
        var maxed = val == max;

        MaxedLabel.setEnabled(maxed);
        currentProgressBar.setEnabled(!maxed);
    }
}
