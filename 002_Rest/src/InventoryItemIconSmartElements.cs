/*
 * Configure fills an inventory icon: it loads the item's texture into the image, tints it when the
 * item has a key definition, and sets the quantity label.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryItemIconSmartElements : Elements
{
	[SerializeField]
	private iGUI.iGUIContainer MainContainer;

	[SerializeField]
	private iGUI.iGUIImage InventoryItemImage;

	[SerializeField]
	private iGUI.iGUILabel QuantityLabel;

	public float WidthOfElement
	{
		get
		{
			return MainContainer.rect.width;
		}
	}

	public void Configure(int itemId, int quantity, List<ResourceHandle> resourceList)
	{
		System.Action itemTextureLoaded = null;
		// When the item id has a key definition, the image is tinted with its TintColor only after
		// the texture finishes loading.
		NexusKeyDefinitionDO keyDef = Injector.Instance.Get<Domain>().NexusKeyDefinitions.GetKeyDefinition(itemId);
		if (keyDef != null)
		{
			itemTextureLoaded = delegate
			{
				ColorNexusKeyIconAfterLoading(keyDef);
			};
		}
		ResourceCacheUtil.LoadTextureIntoIGUIImage(CurrencyEnumHelper.GetIconFromInventoryId(itemId, true), InventoryItemImage, resourceList, itemTextureLoaded, null, true);
		// The count is hidden for a quantity of 1 or less, but its text is still set; for example,
		// quantity 1 hides a label reading "1".
		QuantityLabel.setEnabled(quantity > 1);
		QuantityLabel.label.text = quantity.ToString();
	}

	private void ColorNexusKeyIconAfterLoading(NexusKeyDefinitionDO keyDef)
	{
		InventoryItemImage.backgroundColor = keyDef.TintColor;
	}
}
