/*
 * Every MM_Setup* call begins with Open, which switches on one of fifteen dialog containers,
 * switches off the rest and records what a scrim click or back press does. SetText and Wire then
 * fill the labels and buttons. A wired button calls Close, which destroys the view and then runs
 * the button's action. Textures loaded for unit icons are kept in _textureHandles and released
 * when the view is destroyed. One view shows one dialog at a time, and a later Open replaces the
 * earlier dialog's state.
 */
using System;
using System.Collections.Generic;
using iGUI;

/// <summary>
/// The dialogs MessageManager shows: each MM_Setup* call opens one of the prefab's dialog
/// containers, fills its labels and wires its buttons. A button closes the message and then runs
/// its action; a click on the scrim or a back press closes it as its dismiss button would, unless
/// the dialog has no way out.
/// </summary>
public class MessageView : IGUIView
{
	public enum ConsumeMultipleType
	{
		Identical,
		Rarity,
		Faction
	}

	/// <summary>
	/// Set on the connection error message shown over the loading screen.
	/// </summary>
	public string AdditionalAssetName { get; set; }

	private MessageManagerElements Elements
	{
		get { return (MessageManagerElements)_elements; }
	}

	/// <summary>
	/// Filled by the unfortify and consume-confirm dialogs and released together in UIC_Destroy.
	/// </summary>
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	/// <summary>
	/// Set by every Open. It is false only for MM_SetupMessage with hideMainButton; that dialog
	/// then offers no scrim or back exit.
	/// </summary>
	private bool _dismissable;
	/// <summary>
	/// The action a scrim click or back press runs. When it is null, the message just closes.
	/// </summary>
	private Action _onDismissed;

	/// <summary>
	/// Shown as a message at message depth, with a scrim and without the top UI.
	/// </summary>
	public override ViewType ViewType
	{
		get { return ViewType.Message; }
	}

	public override int InitialDepth
	{
		get { return (int)DepthEnum.Message; }
	}

	public override bool UseScrim
	{
		get { return true; }
	}

	public override bool GU_TopUIEnabled()
	{
		return false;
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		// The prefab path is given relative to the built-in resources.
		SetPrefab("Prefabs/MessageManagerV");
		SetUseBuiltInResources(true);
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// The handles are released before base destruction.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		return base.UIC_Destroy(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		// A non-dismissable message ignores scrim clicks and stays open.
		if (_dismissable)
		{
			Close(_onDismissed);
		}
	}

	public override bool OnBackPressed()
	{
		// Returns true whether or not the message actually closed.
		UIC_OnScrimClicked();
		return true;
	}

	public void MM_SetupMessage(string title, string message, string dismissLocString, Action callback, bool isErrorMessage, bool hideWindowOnClick, bool hideMainButton)
	{
		// With hideMainButton set, the dialog records no action and is not dismissable. Otherwise
		// the scrim and back run the same callback as the button.
		Open(Elements.MainMessageContainer, hideMainButton ? null : callback, !hideMainButton);
		SetText(Elements.MainMessageTitle, title);
		SetText(Elements.MainMessageBody, message);
		// dismissLocString is used as the caption itself and is not passed through Localize as
		// Wire does.
		Elements.MainMessageButton.label.text = dismissLocString;
		Elements.MainMessageButton.setEnabled(!hideMainButton);
		// Unlike Wire, the button can keep the window open: with hideWindowOnClick false it runs
		// the callback without closing, so it can be pressed again.
		Elements.MainMessageButton.clickUpCallback = caller =>
		{
			if (hideWindowOnClick)
			{
				Close(callback);
			}
			else if (callback != null)
			{
				callback();
			}
		};
	}

	public void MM_SetupLongMessage(string title, string message)
	{
		Open(Elements.LongMessageContainer, null, true);
		SetText(Elements.LongMessageTitle, title);
		// The long body is set through value, so a null message does not hide it as SetText would.
		Elements.LongMessageBody.value = message;
		// The button only closes the message.
		Wire(Elements.LongMessageButton, null);
	}

	public void MM_SetupConfirmMessage(string title, string message, Action yesCallback, Action noCallback, string confirmYesLocString, string confirmNoLocString,
		bool isErrorMessage, bool executeDefaultCallbackOnHide, bool showCloseXButton, bool showBackButton)
	{
		// The scrim and back press run noCallback only when executeDefaultCallbackOnHide is set;
		// otherwise they close silently.
		Open(Elements.ConfirmContainer, executeDefaultCallbackOnHide ? noCallback : null, true);
		SetText(Elements.ConfirmMessageTitle, title);
		SetText(Elements.ConfirmMessageBody, message);
		Wire(Elements.ConfirmButtonYes, yesCallback, confirmYesLocString);
		Wire(Elements.ConfirmButtonNo, noCallback, confirmNoLocString);
		// The close X and back buttons are always wired to noCallback, even while hidden.
		Elements.ConfirmMessage_CloseButton.setEnabled(showCloseXButton);
		Wire(Elements.ConfirmMessage_CloseButton, noCallback);
		Elements.ConfirmMessage_BackButton.setEnabled(showBackButton);
		Wire(Elements.ConfirmMessage_BackButton, noCallback);
	}

	public void MM_SetupConfirmCheckboxMessage(string title, string message, string checkboxLabel, Action<bool> yesCallback, Action<bool> noCallback,
		string confirmYesLocString, string confirmNoLocString, bool isErrorMessage)
	{
		// Each callback reads the checkbox's Active state at click time. The scrim and back press
		// use the same no action.
		Action no = () => { if (noCallback != null) noCallback(Elements.ConfirmCheckboxButton.Active); };
		Open(Elements.ConfirmCheckboxContainer, no, true);
		SetText(Elements.ConfirmCheckboxMessageTitle, title);
		SetText(Elements.ConfirmCheckboxMessageBody, message);
		SetText(Elements.ConfirmCheckboxLabel, checkboxLabel);
		Wire(Elements.ConfirmCheckboxButtonYes, () => { if (yesCallback != null) yesCallback(Elements.ConfirmCheckboxButton.Active); }, confirmYesLocString);
		Wire(Elements.ConfirmCheckboxButtonNo, no, confirmNoLocString);
	}

	public void MM_SetupFanfareMessage(string title, string message, string fanfareTitle, string dismissLocString)
	{
		Open(Elements.FanfareMessageContainer, null, true);
		SetText(Elements.FanfareMessageTitle, title);
		SetText(Elements.FanfareMessageBody, message);
		SetText(Elements.FanfareLabel, fanfareTitle);
		// As in MM_SetupMessage, this caption is taken verbatim.
		Elements.FanfareMessageButton.label.text = dismissLocString;
		Wire(Elements.FanfareMessageButton, null);
	}

	public void MM_SetupPurchaseMessage(string title, string message, Action yesCallback, Action noCallback, string okLocString, string costString, string dismissLocString)
	{
		// The OK caption goes in its own label. The cancel caption is raw text on the button.
		Open(Elements.PurchaseMessageContainer, noCallback, true);
		SetText(Elements.PurchaseMessageTitle, title);
		SetText(Elements.PurchaseMessageBody, message);
		SetText(Elements.PurchaseOkLabel, okLocString);
		SetText(Elements.PurchaseCostLabel, costString);
		Wire(Elements.PurchaseOkButton, yesCallback);
		Elements.PurchaseCancelButton.label.text = dismissLocString;
		Wire(Elements.PurchaseCancelButton, noCallback);
	}

	public void MM_SetupAscensionMessage(string message, string tomeCount, string tomeFooter, Action yesCallback, Action noCallback, string confirmYesLocString, string confirmNoLocString)
	{
		Open(Elements.AscensionMessageContainer, noCallback, true);
		SetText(Elements.AscendMessageBody, message);
		SetText(Elements.AscendTomeCount, tomeCount);
		SetText(Elements.AscendFooter, tomeFooter);
		Wire(Elements.AscendOkButton, yesCallback, confirmYesLocString);
		Wire(Elements.AscendCancelButton, noCallback, confirmNoLocString);
	}

	public void MM_SetupSellMessage(string message1, string message2, string sellValue, Action yesCallback, Action noCallback, string confirmYesLocString, string confirmNoLocString)
	{
		Open(Elements.SellMessageContainer, noCallback, true);
		SetText(Elements.SellMessageBody1, message1);
		SetText(Elements.SellMessageBody2, message2);
		SetText(Elements.SellValue, sellValue);
		Wire(Elements.SellOkButton, yesCallback, confirmYesLocString);
		Wire(Elements.SellCancelButton, noCallback, confirmNoLocString);
	}

	public void MM_SetupUnfortifyMessage(UnitDefinitionDO unfortifiedUnitDef, Action yesCallback, Action noCallback, Action allCallback)
	{
		Open(Elements.UnfortifyMessageContainer, noCallback, true);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(unfortifiedUnitDef.ThumbImage, Elements.Unfortify_UnitIcon, _textureHandles, null, null, true);
		// The cost array is indexed by Rarity - 1, so rarity 1 reads element 0 and rarity 3 reads
		// element 2.
		SetText(Elements.Unfortify_PurchaseCostLabel, Config.Instance.GetRemoveFortifyGemCostByRarity()[unfortifiedUnitDef.Rarity - 1].ToString());
		Wire(Elements.Unfortify_RemoveOkButton, yesCallback);
		Wire(Elements.Unfortify_PurchaseCancelButton, noCallback);
		// One action per button: remove this unit, cancel, or remove all.
		Wire(Elements.Unfortify_RemoveAllButton, allCallback);
	}

	public void MM_SetupUnfortifyAllMessage(string totalCost, Action yesCallback, Action noCallback)
	{
		Open(Elements.UnfortifyAllMessageContainer, noCallback, true);
		SetText(Elements.UnfortifyAll_PurchaseCostLabel, totalCost);
		Wire(Elements.UnfortifyAll_RemoveOkButton, yesCallback);
		Wire(Elements.UnfortifyAll_PurchaseCancelButton, noCallback);
	}

	public void MM_SetupConsumeMultipleTypeMessage(Action identicalCallback, Action rarityCallback, Action factionCallback, Action cancelCallback)
	{
		// Only cancelCallback serves as the scrim and back action; the three type buttons close
		// and run their own action.
		Open(Elements.ConsumeMultipleTypeContainer, cancelCallback, true);
		Wire(Elements.ConsumeMultipleType_IdenticalButton, identicalCallback);
		Wire(Elements.ConsumeMultipleType_RarityButton, rarityCallback);
		Wire(Elements.ConsumeMultipleType_FactionButton, factionCallback);
		Wire(Elements.ConsumeMultipleType_CloseButton, cancelCallback);
	}

	/// <summary>
	/// Shows up to five of the seed units, each with the count its filter finds.
	/// </summary>
	public void MM_SetupConsumeMultipleConfirmMessage(ConsumeMultipleType consumeMultipleType, UnitDO[] seedUnits, int[] filterCounts,
		Action confirmCallback, Action cancelCallback, Action viewAllCallback)
	{
		Open(Elements.ConsumeMultipleConfirmContainer, cancelCallback, true);
		iGUIContainer[] containers = { Elements.ConsumeMultipleConfirm_UnitContainer_1, Elements.ConsumeMultipleConfirm_UnitContainer_2,
			Elements.ConsumeMultipleConfirm_UnitContainer_3, Elements.ConsumeMultipleConfirm_UnitContainer_4, Elements.ConsumeMultipleConfirm_UnitContainer_5 };
		iGUIImage[] icons = { Elements.ConsumeMultipleConfirm_UnitIcon_1, Elements.ConsumeMultipleConfirm_UnitIcon_2,
			Elements.ConsumeMultipleConfirm_UnitIcon_3, Elements.ConsumeMultipleConfirm_UnitIcon_4, Elements.ConsumeMultipleConfirm_UnitIcon_5 };
		iGUILabel[] numbers = { Elements.ConsumeMultipleConfirm_UnitNumber_1, Elements.ConsumeMultipleConfirm_UnitNumber_2,
			Elements.ConsumeMultipleConfirm_UnitNumber_3, Elements.ConsumeMultipleConfirm_UnitNumber_4, Elements.ConsumeMultipleConfirm_UnitNumber_5 };
		// Five fixed slots. With three seed units, slots 0 to 2 are filled and slots 3 and 4 hide.
		// filterCounts is read at the same indexes, and seeds past the fifth are not shown.
		for (int i = 0; i < containers.Length; i++)
		{
			bool used = i < seedUnits.Length;
			containers[i].setEnabled(used);
			if (used)
			{
				ResourceCacheUtil.LoadTextureIntoIGUIImage(seedUnits[i].UnitDef.ThumbImage, icons[i], _textureHandles, null, null, true);
				numbers[i].label.text = filterCounts[i].ToString();
			}
		}
		Wire(Elements.ConsumeMultipleConfirm_ConsumeButton, confirmCallback);
		Wire(Elements.ConsumeMultipleConfirm_CancelButton, cancelCallback);
		Wire(Elements.ConsumeMultipleConfirm_ViewAllButton, viewAllCallback);
	}

	public void MM_SetupConfirmGemSpendMessage(string cost, Action yesCallback, Action noCallback)
	{
		Open(Elements.ConfirmGemSpendContainer, noCallback, true);
		SetText(Elements.ConfirmGemSpendCostLabel, cost);
		Wire(Elements.ConfirmGemSpendConfirmButton, yesCallback);
		Wire(Elements.ConfirmGemSpendCancelButton, noCallback);
	}

	public void MM_SetupFullscreenConfirmationDialog(string message, Action yesCallback, Action noCallback, string confirmYesLocString, string confirmNoLocString)
	{
		Open(Elements.FSConfirmationDialog, noCallback, true);
		SetText(Elements.FSMessageBody, message);
		Wire(Elements.FSConfirmButtonYes, yesCallback, confirmYesLocString);
		Wire(Elements.FSConfirmButtonNo, noCallback, confirmNoLocString);
	}

	public void MM_SetupFBLikePopup(string title, string message, Action yesCallback, Action noCallback, string yesButtonLocString, string noButtonLocString)
	{
		Open(Elements.FBLikePopup, noCallback, true);
		SetText(Elements.FBLikeMessageTitle, title);
		SetText(Elements.FBLikeMessageBody, message);
		Elements.FBLikeButtonYes.label.text = yesButtonLocString;
		Wire(Elements.FBLikeButtonYes, yesCallback);
		Elements.FBLikeButtonNo.label.text = noButtonLocString;
		Wire(Elements.FBLikeButtonNo, noCallback);
	}

	/// <summary>
	/// Shows container alone among the dialogs; onDismissed runs when the message is closed by the
	/// scrim or a back press, which only a dismissable message allows.
	/// </summary>
	private void Open(iGUIContainer container, Action onDismissed, bool dismissable)
	{
		// A dialog container missing from this list is never switched on or off by Open.
		iGUIContainer[] dialogs = { Elements.MainMessageContainer, Elements.LongMessageContainer, Elements.ConfirmContainer,
			Elements.ConfirmCheckboxContainer, Elements.FSConfirmationDialog, Elements.FBLikePopup, Elements.FanfareMessageContainer,
			Elements.PurchaseMessageContainer, Elements.AscensionMessageContainer, Elements.SellMessageContainer,
			Elements.UnfortifyMessageContainer, Elements.UnfortifyAllMessageContainer, Elements.ConsumeMultipleTypeContainer,
			Elements.ConsumeMultipleConfirmContainer, Elements.ConfirmGemSpendContainer };
		foreach (iGUIContainer dialog in dialogs)
		{
			dialog.setEnabled(dialog == container);
		}
		// Overwritten on every Open, so only the latest dialog's dismiss rules apply.
		_onDismissed = onDismissed;
		_dismissable = dismissable;
	}

	/// <summary>
	/// A null text leaves the label hidden.
	/// </summary>
	private static void SetText(iGUILabel label, string text)
	{
		// A null text hides the label and leaves it empty. "" keeps the label visible with no
		// text.
		label.setEnabled(text != null);
		label.label.text = text ?? string.Empty;
	}

	private void Wire(iGUIButton button, Action action, string locKey = null)
	{
		if (locKey != null)
		{
			// Without locKey the caption is left as the prefab or the caller set it.
			button.label.text = _localizationManager.Localize(locKey);
		}
		// Each click closes the message first; a null action only closes it.
		button.clickUpCallback = caller => Close(action);
	}

	private void Close(Action then)
	{
		// The action runs after Destroy returns, so anything it shows appears once this message is
		// gone.
		Destroy();
		if (then != null)
		{
			then();
		}
	}
}
