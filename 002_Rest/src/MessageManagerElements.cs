/*
 * Holds public references to the iGUI widgets of each popup dialog and nothing else, since no
 * method here reads or assigns them. The fields come in runs, one per dialog, and each run starts
 * with the dialog's container, followed by its title, body and button widgets. Every widget field
 * carries HideInInspector, so Unity hides it from the Inspector without changing its public
 * access. The click sound clip at the end is the only field left visible there.
 */
using UnityEngine;

public class MessageManagerElements : Elements {
    /// <summary>
    /// Plain message dialog made of a container, a title label, a body label and a single button.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer MainMessageContainer;

    [HideInInspector]
    public iGUI.iGUILabel MainMessageTitle;

    [HideInInspector]
    public iGUI.iGUILabel MainMessageBody;

    [HideInInspector]
    public iGUI.iGUIButton MainMessageButton;
    
    /// <summary>
    /// Long message dialog. Its body is a textarea, while every other dialog body in this class is
    /// a label.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer LongMessageContainer;
    
    [HideInInspector]
    public iGUI.iGUILabel LongMessageTitle;
    
    [HideInInspector]
    public iGUI.iGUITextarea LongMessageBody;
    
    [HideInInspector]
    public iGUI.iGUIButton LongMessageButton;
    
    /// <summary>
    /// Two-choice confirm dialog with Yes and No buttons. The back and close buttons after them
    /// belong to the same run of fields.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer ConfirmContainer;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmMessageTitle;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmMessageBody;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmButtonYes;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmButtonNo;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmMessage_BackButton;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmMessage_CloseButton;
    
    /// <summary>
    /// Confirm dialog with an extra checkbox: ConfirmCheckboxButton is the toggle and
    /// ConfirmCheckboxLabel is its caption.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer ConfirmCheckboxContainer;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmCheckboxMessageTitle;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmCheckboxMessageBody;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmCheckboxLabel;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmCheckboxButtonYes;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmCheckboxButtonNo;
    
    /// <summary>
    /// iGUIToggleButton is written without the iGUI namespace prefix that every other widget field
    /// in this class uses.
    /// </summary>
    [HideInInspector]
    public iGUIToggleButton ConfirmCheckboxButton;
    
    /// <summary>
    /// Lone image field, sitting between the checkbox dialog's run and the FS dialog's run.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIImage MainContainer_BackgroundImage;

    /// <summary>
    /// The FS dialog has both a container and a window, then a body label and Yes/No buttons, but
    /// no title label.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer FSConfirmationDialog;

    [HideInInspector]
    public iGUI.iGUIWindow FSWindow;

    [HideInInspector]
    public iGUI.iGUILabel FSMessageBody;

    [HideInInspector]
    public iGUI.iGUIButton FSConfirmButtonYes;

    [HideInInspector]
    public iGUI.iGUIButton FSConfirmButtonNo;

    /// <summary>
    /// FBLike popup with a body, a title and Yes/No buttons; here the body is declared before the
    /// title.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer FBLikePopup;

    [HideInInspector]
    public iGUI.iGUILabel FBLikeMessageBody;

    [HideInInspector]
    public iGUI.iGUILabel FBLikeMessageTitle;

    [HideInInspector]
    public iGUI.iGUIButton FBLikeButtonYes;

    [HideInInspector]
    public iGUI.iGUIButton FBLikeButtonNo;

    /// <summary>
    /// The fanfare dialog has a separate FanfareLabel declared after its button.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer FanfareMessageContainer;

    [HideInInspector]
    public iGUI.iGUILabel FanfareMessageTitle;

    [HideInInspector]
    public iGUI.iGUILabel FanfareMessageBody;

    [HideInInspector]
    public iGUI.iGUIButton FanfareMessageButton;

    [HideInInspector]
    public iGUI.iGUILabel FanfareLabel;
    
    /// <summary>
    /// Purchase dialog with separate OK and cost labels placed among its OK and cancel buttons.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer PurchaseMessageContainer;

    [HideInInspector]
    public iGUI.iGUILabel PurchaseMessageTitle;
    
    [HideInInspector]
    public iGUI.iGUILabel PurchaseMessageBody;

    [HideInInspector]
    public iGUI.iGUILabel PurchaseOkLabel;
    
    [HideInInspector]
    public iGUI.iGUIButton PurchaseOkButton;

    [HideInInspector]
    public iGUI.iGUILabel PurchaseCostLabel;
    
    [HideInInspector]
    public iGUI.iGUIButton PurchaseCancelButton;
    
    /// <summary>
    /// Ascension dialog with no title label. The tome count and the footer are separate labels
    /// between the body and the buttons.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer AscensionMessageContainer;
    
    [HideInInspector]
    public iGUI.iGUILabel AscendMessageBody;

    [HideInInspector]
    public iGUI.iGUILabel AscendTomeCount;

    [HideInInspector]
    public iGUI.iGUILabel AscendFooter;

    [HideInInspector]
    public iGUI.iGUIButton AscendOkButton;
    
    [HideInInspector]
    public iGUI.iGUIButton AscendCancelButton;

    /// <summary>
    /// Sell dialog whose body is split across two labels, with the sell value in a third.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer SellMessageContainer;

    [HideInInspector]
    public iGUI.iGUILabel SellMessageBody1;

    [HideInInspector]
    public iGUI.iGUILabel SellMessageBody2;

    [HideInInspector]
    public iGUI.iGUILabel SellValue;

    [HideInInspector]
    public iGUI.iGUIButton SellOkButton;

    [HideInInspector]
    public iGUI.iGUIButton SellCancelButton;

    /// <summary>
    /// Unfortify dialog. Besides purchase-style labels and buttons, it has a unit icon, a
    /// remove-all button and three cost labels named Mythic, Legendary and Epic.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer UnfortifyMessageContainer;

    [HideInInspector]
    public iGUI.iGUILabel Unfortify_PurchaseMessageTitle;

    [HideInInspector]
    public iGUI.iGUILabel Unfortify_PurchaseMessageBody;

    [HideInInspector]
    public iGUI.iGUIButton Unfortify_RemoveOkButton;

    [HideInInspector]
    public iGUI.iGUILabel Unfortify_PurchaseOkLabel;

    [HideInInspector]
    public iGUI.iGUILabel Unfortify_PurchaseCostLabel;

    [HideInInspector]
    public iGUI.iGUIButton Unfortify_PurchaseCancelButton;

    [HideInInspector]
    public iGUI.iGUIButton Unfortify_RemoveAllButton;

    [HideInInspector]
    public iGUI.iGUIImage Unfortify_UnitIcon;
    
    [HideInInspector]
    public iGUI.iGUILabel Unfortify_CostTitle;
    
    [HideInInspector]
    public iGUI.iGUILabel Unfortify_MythicCost;
    
    [HideInInspector]
    public iGUI.iGUILabel Unfortify_LegendaryCost;
    
    [HideInInspector]
    public iGUI.iGUILabel Unfortify_EpicCost;

    /// <summary>
    /// Unfortify-all dialog that repeats the Unfortify fields, minus the unit icon and the
    /// remove-all button.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer UnfortifyAllMessageContainer;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_PurchaseMessageTitle;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_PurchaseMessageBody;

    [HideInInspector]
    public iGUI.iGUIButton UnfortifyAll_RemoveOkButton;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_PurchaseOkLabel;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_PurchaseCostLabel;

    [HideInInspector]
    public iGUI.iGUIButton UnfortifyAll_PurchaseCancelButton;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_CostTitle;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_MythicCost;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_LegendaryCost;

    [HideInInspector]
    public iGUI.iGUILabel UnfortifyAll_EpicCost;
    
    /// <summary>
    /// Consume-multiple-type chooser with an outer container and a popup container. It has
    /// Identical, Rarity and Faction buttons, each followed by its message label, then footnote and
    /// footer labels and a close button.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleTypeContainer;
    
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleType_PopupContainer;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleType_HeaderMessage;
    
    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleType_IdenticalButton;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleType_IdenticalMessage;
    
    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleType_RarityButton;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleType_RarityMessage;
    
    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleType_FactionButton;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleType_FactionMessage;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleType_FactionFootnoteMessage;    
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleType_FooterMessage;

    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleType_CloseButton;
    
    /// <summary>
    /// Consume-multiple confirmation with cancel, consume and view-all buttons, plus a title and a
    /// body.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirmContainer;

    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirm_PopupContainer;

    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleConfirm_CancelButton;

    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleConfirm_ConsumeButton;

    [HideInInspector]
    public iGUI.iGUIButton ConsumeMultipleConfirm_ViewAllButton;

    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_MessageTitle;

    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_MessageBody;
    
    /// <summary>
    /// Five numbered unit slots follow, each a container holding an icon image and a number label.
    /// They are separate fields, not an array, so code that fills them must address each slot by
    /// its field name.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirm_UnitContainer_1;
    
    [HideInInspector]
    public iGUI.iGUIImage ConsumeMultipleConfirm_UnitIcon_1;

    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_UnitNumber_1;
    
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirm_UnitContainer_2;
    
    [HideInInspector]
    public iGUI.iGUIImage ConsumeMultipleConfirm_UnitIcon_2;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_UnitNumber_2;
    
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirm_UnitContainer_3;
    
    [HideInInspector]
    public iGUI.iGUIImage ConsumeMultipleConfirm_UnitIcon_3;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_UnitNumber_3;
    
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirm_UnitContainer_4;
    
    [HideInInspector]
    public iGUI.iGUIImage ConsumeMultipleConfirm_UnitIcon_4;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_UnitNumber_4;
    
    [HideInInspector]
    public iGUI.iGUIContainer ConsumeMultipleConfirm_UnitContainer_5;
    
    [HideInInspector]
    public iGUI.iGUIImage ConsumeMultipleConfirm_UnitIcon_5;
    
    [HideInInspector]
    public iGUI.iGUILabel ConsumeMultipleConfirm_UnitNumber_5;
    
    /// <summary>
    /// Gem-spend confirmation with separate cost and currency labels beside its confirm and cancel
    /// buttons.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer ConfirmGemSpendContainer;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmGemSpendMessageTitle;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmGemSpendMessageBody;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmGemSpendCostLabel;
    
    [HideInInspector]
    public iGUI.iGUILabel ConfirmGemSpendCurrencyLabel;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmGemSpendConfirmButton;
    
    [HideInInspector]
    public iGUI.iGUIButton ConfirmGemSpendCancelButton;

    /// <summary>
    /// This is the only field without HideInInspector, so the click sound can be assigned in the
    /// Inspector.
    /// </summary>
    public AudioClip ButtonClickSFX;
}
