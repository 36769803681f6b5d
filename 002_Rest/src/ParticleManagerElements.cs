/*
 * Manages the hidden images used as reward particles and provides small wrappers around single
 * iGUI widgets. Awake injects dependencies, gathers the five gem and five gold images into lists
 * for iteration, and hides every particle image. LoadParticles makes one clone of the key template
 * and one of the voucher template for each definition in the domain, stores each clone by
 * inventory id, starts its texture load and hides it. ReleaseParticles destroys those clones and
 * empties both dictionaries. Clones are added with Dictionary.Add, so a second LoadParticles call
 * without a ReleaseParticles in between throws on the first repeated id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleManagerElements : Elements {
    // Temp containers
    [HideInInspector]
    public iGUI.iGUIContainer TempContainer;
    
    [HideInInspector]
    public iGUI.iGUIContainer TempKeysAndVouchersContainer;
    
    // Gems
    [HideInInspector]
    public iGUI.iGUIImage GemParticle01;
    
    [HideInInspector]
    public iGUI.iGUIImage GemParticle02;
    
    [HideInInspector]
    public iGUI.iGUIImage GemParticle03;
    
    [HideInInspector]
    public iGUI.iGUIImage GemParticle04;
    
    [HideInInspector]
    public iGUI.iGUIImage GemParticle05;

    // Coin particle images
    [HideInInspector]
    public iGUI.iGUIImage GoldParticle01;

    [HideInInspector]
    public iGUI.iGUIImage GoldParticle02;

    [HideInInspector]
    public iGUI.iGUIImage GoldParticle03;

    [HideInInspector]
    public iGUI.iGUIImage GoldParticle04;

    [HideInInspector]
    public iGUI.iGUIImage GoldParticle05;

    // Item particles
    [HideInInspector]
    public iGUI.iGUIImage CommonRuneParticle;

    [HideInInspector]
    public iGUI.iGUIImage UncommonRuneParticle;

    [HideInInspector]
    public iGUI.iGUIImage RareRuneParticle;

    [HideInInspector]
    public iGUI.iGUIImage EpicRuneParticle;

    [HideInInspector]
    public iGUI.iGUIImage LegendaryRuneParticle;

    [HideInInspector]
    public iGUI.iGUIImage CommonUnitParticle;

    [HideInInspector]
    public iGUI.iGUIImage UncommonUnitParticle;

    [HideInInspector]
    public iGUI.iGUIImage RareUnitParticle;

    [HideInInspector]
    public iGUI.iGUIImage EpicUnitParticle;

    [HideInInspector]
    public iGUI.iGUIImage LegendaryUnitParticle;

    [HideInInspector]
    public iGUI.iGUIImage RevivePotionParticle;


    [HideInInspector]
    public iGUI.iGUIImage KeyParticle01;
    
    [HideInInspector]
    public iGUI.iGUIImage VoucherParticle01;


    // lists/dictionaries for iteration
    [HideInInspector]
    public List<iGUI.iGUIImage> _gemImages = new List<iGUI.iGUIImage>();

    [HideInInspector]
    public List<iGUI.iGUIImage> _coinImages = new List<iGUI.iGUIImage>();
    
    [HideInInspector]
    public Dictionary<int, iGUI.iGUIImage> _keyImagesDictionary = new Dictionary<int, iGUI.iGUIImage>();
    
    [HideInInspector]
    public Dictionary<int, iGUI.iGUIImage> _voucherImagesDictionary = new Dictionary<int, iGUI.iGUIImage>();

    void Awake()
    {
        this.Inject();
        // Gems
        // particle images
        _gemImages.Clear();
        
        _gemImages.Add( this.GemParticle01 );
        _gemImages.Add( this.GemParticle02 );
        _gemImages.Add( this.GemParticle03 );
        _gemImages.Add( this.GemParticle04 );
        _gemImages.Add( this.GemParticle05 );
        
        foreach (iGUI.iGUIImage iguiImage in _gemImages)
        {
            // Gem and gold images are made fully transparent and disabled. The rune, unit and
            // revive images below are only disabled, with their opacity left as it is.
            iguiImage.opacity = 0f;
            iguiImage.setEnabled( false );
        }

        // Coins
        // particle images
        _coinImages.Clear();
        
        _coinImages.Add( this.GoldParticle01 );
        _coinImages.Add( this.GoldParticle02 );
        _coinImages.Add( this.GoldParticle03 );
        _coinImages.Add( this.GoldParticle04 );
        _coinImages.Add( this.GoldParticle05 );
        
        foreach (iGUI.iGUIImage iguiImage in _coinImages)
        {
            iguiImage.opacity = 0f;
            iguiImage.setEnabled( false );
        }
        
        this.CommonRuneParticle.setEnabled( false );
        
        this.UncommonRuneParticle.setEnabled( false );
        
        this.RareRuneParticle.setEnabled( false );
        
        this.EpicRuneParticle.setEnabled( false );
             
        this.LegendaryRuneParticle.setEnabled( false );

        this.CommonUnitParticle.setEnabled(false);

        this.UncommonUnitParticle.setEnabled(false);

        this.RareUnitParticle.setEnabled(false);

        this.EpicUnitParticle.setEnabled(false);

        this.LegendaryUnitParticle.setEnabled(false);

        this.RevivePotionParticle.setEnabled(false);
    }
    
    public void LoadParticles()
    {
        // The texture-load callbacks below read key tints through this local domain, while the
        // loops read definitions through _domain.
        Domain domain = Injector.Instance.Get<Domain>();
        
        // keys
        for (int i = 0; i < _domain.NexusKeyDefinitions.NexusKeyDefinitions.Count; i++)
        {
            NexusKeyDefinitionDO keyDefinition = _domain.NexusKeyDefinitions.NexusKeyDefinitions[i];

            // Clones the key template into TempKeysAndVouchersContainer and files the clone under
            // this definition's inventory id. A duplicate id among the definitions throws here.
            CloneParticle(
                KeyParticle01,
                keyDefinition.InventoryId,
                _keyImagesDictionary
            );

            iGUI.iGUIImage keyImage = _keyImagesDictionary[keyDefinition.InventoryId];
            string iconId = CurrencyEnumHelper.GetIconFromInventoryId( keyDefinition.InventoryId );
            // The tint is applied only in the completion callback, after the texture is in place.
            // keyImage and keyDefinition are declared inside the loop body, so each callback
            // captures the values of its own iteration.
            ResourceCacheUtil.LoadTextureIntoIGUIImage( 
                iconId,
                keyImage, 
                complete: () =>
                {
                    keyImage.backgroundColor = domain.NexusKeyDefinitions.GetKeyDefinition(keyDefinition.InventoryId).TintColor;
                }
            );
                
            // Each clone is hidden right away, without waiting for its texture to finish loading.
            keyImage.setEnabled( false );
        }
        
        // The template itself is hidden once all its clones exist; only the clones are stored for
        // later use.
        KeyParticle01.setEnabled( false );

        // vouchers
        for (int i = 0; i < _domain.PackVoucherDefinitions.PackVoucherDefinitions.Count; i++)
        {
            PackVoucherDefinitionDO packVoucherDefinition = _domain.PackVoucherDefinitions.PackVoucherDefinitions[i];

            CloneParticle(
                VoucherParticle01,
                packVoucherDefinition.InventoryId,
                _voucherImagesDictionary
            );

            iGUI.iGUIImage voucherImage = _voucherImagesDictionary[packVoucherDefinition.InventoryId];
            string iconId = CurrencyEnumHelper.GetIconFromInventoryId( packVoucherDefinition.InventoryId );
            ResourceCacheUtil.LoadTextureIntoIGUIImage( 
                iconId,
                voucherImage, 
                complete: () =>
                {
                    // Vouchers get a plain white background instead of a tint taken from their
                    // definition.
                    voucherImage.backgroundColor = Color.white;
                }
            );
                
            voucherImage.setEnabled( false );
        }
        
        VoucherParticle01.setEnabled( false );
    }

    /// <summary>
    /// The suffix is the dictionary's count plus one before the add, so clones are numbered 1, 2, 3
    /// in definition order. Keys and vouchers each start again at 1; for example, the second
    /// voucher gets "_2".
    /// </summary>
    private void CloneParticle(iGUI.iGUIImage imageToClone, int inventoryId, Dictionary<int, iGUI.iGUIImage> imagesDictionary)
    {
        imagesDictionary.Add(
            inventoryId,
            CloneParticle(
                imageToClone,
                TempKeysAndVouchersContainer,
                (imagesDictionary.Count + 1).ToString()
            )
        );
    }

    /// <summary>
    /// Instantiates a copy of the image's GameObject, moves it under parentContainer, then renames
    /// it and extends its variable name. The caller owns the copy and must destroy it.
    /// </summary>
    public iGUI.iGUIImage CloneParticle( iGUI.iGUIImage imageToClone, iGUI.iGUIContainer parentContainer, string variableNameSuffix )
    {
        GameObject newPanel = (GameObject) GameObject.Instantiate(imageToClone.gameObject);
        newPanel.GetComponent<iGUI.iGUIImage>().forceReparentToContainer( parentContainer, false );
        iGUI.iGUIImage newIguiImage = newPanel.GetComponent<iGUI.iGUIImage>();
        // Text matched by SmartObjectUtil._prefixRegex is replaced with the parent's child count
        // at this moment plus a dash, for example "4-" when the container has four children.
        newIguiImage.name = SmartObjectUtil._prefixRegex.Replace( 
            newIguiImage.name, 
            parentContainer.transform.childCount.ToString() + "-"
        );
        // For example, a suffix of "2" turns variable name V into V_2.
        newIguiImage.setVariableName( newIguiImage.variableName + "_" + variableNameSuffix );
        return newIguiImage;
    }
    
    /// <summary>
    /// Destroys every key and voucher clone and empties both dictionaries so LoadParticles can run
    /// again; the gem and gold images are left alone. Unity's Destroy takes effect at the end of
    /// the frame, not immediately.
    /// </summary>
    public void ReleaseParticles()
    {
        foreach (Dictionary<int, iGUI.iGUIImage> imagesDictionary in new Dictionary<int, iGUI.iGUIImage>[] { _keyImagesDictionary, _voucherImagesDictionary })
        {
            foreach (iGUI.iGUIImage element in imagesDictionary.Values)
            {
                GameObject.Destroy( element.gameObject );
            }

            imagesDictionary.Clear();
        }
    }
}

/// <summary>
/// Pass-through view of a progress bar: Min, Max and Value read and write the bar's own fields,
/// with no clamping here.
/// </summary>
public class Bar
{
    private readonly iGUI.iGUIProgressBar iguiBar;

    public Bar(iGUI.iGUIProgressBar progressBarElement )
    {
        this.iguiBar = progressBarElement;
    }

    public float Min
    {
        get { return iguiBar.min; }
        set { iguiBar.min = value; }
    }

    public float Max
    {
        get { return iguiBar.max; }
        set { iguiBar.max = value; }
    }

    public float Value
    {
        get { return iguiBar.value; }
        set { iguiBar.value = value; }
    }
}

/// <summary>
/// Adapts a button's click-up callback to a parameterless action.
/// </summary>
public class ButtonClick
{
    private readonly iGUI.iGUIButton iguiButton;

    public ButtonClick(iGUI.iGUIButton button)
    {
        iguiButton = button;
    }

    /// <summary>
    /// Ignores the element argument and runs whichever action is current.
    /// </summary>
    private void clickUpCallback(iGUI.iGUIElement element)
    {
        buttonOnClick();
    }

    /// <summary>
    /// Starts as a no-op, and the button's callback is not hooked until OnClick is first set.
    /// </summary>
    private System.Action buttonOnClick = () => { };
    public System.Action OnClick
    {
        set
        {
            // Null is replaced by a no-op, so a click never invokes null. Each assignment also
            // overwrites the button's clickUpCallback, replacing any handler other code set on it.
            buttonOnClick = value ?? ( () => { } );
            iguiButton.clickUpCallback = clickUpCallback;
        }
    }
}

/// <summary>
/// Exposes an element's enabled flag by writing the field directly, rather than calling setEnabled
/// as ParticleManagerElements does.
/// </summary>
public class Enabler
{
    private readonly iGUI.iGUIElement iguiElement;

    public Enabler(iGUI.iGUIElement element) 
    { 
        this.iguiElement = element;
    }

    public bool Enabled
    {
        get { return iguiElement.enabled; }
        set { iguiElement.enabled = value; }
    }
}

/// <summary>
/// Reads and writes the text of the element's label.
/// </summary>
public class LabelText
{
    private readonly iGUI.iGUIElement iguiElement;

    public LabelText(iGUI.iGUIElement element)
    {
        this.iguiElement = element;
    }

    public string Text
    {
        get { return iguiElement.label.text; }
        set { iguiElement.label.text = value; }
    }
}
