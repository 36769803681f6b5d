using UnityEngine;

/// <summary>
/// Shows what a map node costs to fight on the text of the node's prefab.
/// </summary>
public class PVENodeEnergyCostController : MonoBehaviour
{
	public void SetData(IQuestMapNodeDO node, bool isNexus)
	{
		TextMesh costText = GetComponentInChildren<TextMesh>();
		if (costText != null)
		{
			costText.text = node.CurrentEnergyCost.ToString();
		}
	}
}
