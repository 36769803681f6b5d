using iGUI;
using UnityEngine;

/// <summary>
/// Announcement block of a piece of gear: the gear's details card beside the announcement's
/// picture, each taking half of the news width.
/// </summary>
public class AnnouncementGearCardSmartElements : Elements, ILoggable
{
	[HideInInspector]
	public iGUIContainer GearCardCenteringContainer;

	[HideInInspector]
	public iGUIImage InterstitialImage;

	/// <summary>
	/// The gear details prefab is added under the centering container before the picture is set.
	/// </summary>
	public void Initialize(GearDefinitionDO gearDefDO, GameObject gearCardPrefab, Texture interstitialImage, float width)
	{
		GearDetailsSmartElements gearDetailsSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<GearDetailsSmartElements>(GearCardCenteringContainer, gearCardPrefab);
		gearDetailsSmartElements.Initialize(delegate
		{
		});
		gearDetailsSmartElements.ShowGear(gearDefDO);
		InterstitialImage.image = interstitialImage;
		InterstitialImage.setWidth(width / 2f);
	}
}
