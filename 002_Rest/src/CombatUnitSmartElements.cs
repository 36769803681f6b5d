/*
 * Shows a unit's thumbnail with its frame image on composite layer 0. It releases and clears the
 * handles from any earlier call before loading new ones.
 */
using System.Collections.Generic;
using iGUI;
using UnityEngine;

public class CombatUnitSmartElements : Elements {
	[HideInInspector]
	public iGUIContainer Container;
	[HideInInspector]
	public iGUIImage Thumbnail;
	
	List<ResourceHandle>    _resourceHandles = new List<ResourceHandle>();

	public void SetData(UnitDO unit, GameObject go = null) {
		foreach (ResourceHandle resource in _resourceHandles) {
            resource.Release();
		}
		_resourceHandles.Clear();

		ResourceCacheUtil.LoadTextureIntoIGUIImage(unit.UnitDef.ThumbImage, Thumbnail, _resourceHandles);
		ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(unit.UnitDef.FrameImage, Thumbnail, 0, _resourceHandles);
	}
}
