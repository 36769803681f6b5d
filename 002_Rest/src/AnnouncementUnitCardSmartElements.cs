/*
 * Builds a unit announcement card. Initialize first places a unit-details element inside the
 * centering container, then sets the texture and flavor text.
 */
using iGUI;
using UnityEngine;

public class AnnouncementUnitCardSmartElements : Elements, ILoggable
{
	[HideInInspector]
	public iGUIContainer UnitCardCenteringContainer;

	[HideInInspector]
	public iGUIImage InterstitialImage;

	[HideInInspector]
	public iGUILabel FlavorText;

	public void Initialize(UnitDefinitionDO unitDefDO, GameObject unitCardPrefab, string flavorText, Texture interstitialImage)
	{
		Setup(unitDefDO, unitCardPrefab);
		InterstitialImage.image = interstitialImage;
		FlavorText.label.text = flavorText;
	}

	/// <summary>
	/// Pushes the details prefab into the centering container, initializes it with an empty
	/// callback, then shows the unit definition through ShowMaxUnit.
	/// </summary>
	private void Setup(UnitDefinitionDO unitDefDO, GameObject unitDetailsPrefab)
	{
		UnitDetailsSmartElements unitDetailsSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<UnitDetailsSmartElements>(UnitCardCenteringContainer, unitDetailsPrefab);
		unitDetailsSmartElements.Initialize(delegate
		{
		});
		unitDetailsSmartElements.ShowMaxUnit(unitDefDO, false);
	}
}
