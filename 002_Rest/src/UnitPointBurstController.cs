using System;
using System.Collections;
using UnityEngine;
using iGUI;

/// <summary>
/// Shows floating pop-ups above a unit on iGUI: a status icon, a custom icon or coloured text. Each
/// pop-up moves up and is handed back through the cleanup callback after a fixed duration.
/// </summary>
public class UnitPointBurstController : MonoBehaviour 
{
	private const float MIN_SCREENSPACE_CLAMP = 2.1f;
	private const float MIN_Y_BOUNDS = 30f;
	private const float MAX_Y_BOUNDS = 50f;
	private const float MIN_X_BOUNDS = 0f;
	private const float MAX_X_BOUNDS = 0f;
	private const float MIN_X_BOUNDS_ICON = 50f;
	private const float MAX_X_BOUNDS_ICON = 50f;
	private const float Y_OFFSET = -25f;
	private const float X_OFFSET = 0f;
	private const float ICON_POINT_BURST_DURATION = 0.75f;
	private const float TEXT_POINT_BURST_DURATION = 1.25f;
	private const float ICON_POINT_BURST_MOVE_TIME = 0.25f;
	private const float TEXT_POINT_BURST_MOVE_TIME = 1f;
	private const float CRIT_SCALE_DURATION = 0.45f;
	/// <summary>
	/// Must be set through SetCleanupCallback before any burst finishes, since ShowPointBurst calls
	/// it unconditionally.
	/// </summary>
	private Action<PointBurstSmartElements> CleanupPointBurst;

	[Inject]
	private CoroutineCreator _coroutineCreator;
	
	// Status icons map to the SmartUnitPointBurst.prefab.xml element names.
	public enum StatusIcon 
	{
		/// <summary>
		/// The switch in the enum-based CreatePointBurst maps each value to one fixed element of
		/// PointBurstSmartElements.
		/// </summary>
		BuffInit = 0,
		DebuffInit = 1,
		BuffPwr = 2,
		DebuffPwr = 3,
		DebuffStun = 4
	}

	public void SetCleanupCallback(Action<PointBurstSmartElements> cleanup)
	{
		CleanupPointBurst = cleanup;
	}

	[System.ObsoleteAttribute("Use Texture2D version instead")]
	public void CreatePointBurst(GameObject targetObject, PointBurstSmartElements pbElements, UnitPointBurstController.StatusIcon icon, 
					float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// account for position difference between Unity and GUI stacks and account for celing clamp later in pipeline
		Vector3 targetPos = targetObject.transform.position;
		// The point is raised by the skinned mesh's half-height, so the burst starts near the top
		// of the model. The target needs a SkinnedMeshRenderer among its children.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(
								new Vector3(targetPos.x, targetObject.GetComponentInChildren<SkinnedMeshRenderer>().bounds.extents.y + targetPos.y, targetPos.z));			
		
		this.CreatePointBurst(screenPos, pbElements, icon, yOffset, xOffset);
	}
	
	[System.ObsoleteAttribute("Use Texture2D version instead")]
	public void CreatePointBurst(Vector3 screenPos, PointBurstSmartElements pbElements, UnitPointBurstController.StatusIcon icon, 
					float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// Toggle on point burst set
		pbElements.pointBurstContainer.setEnabled(true);
		
		// Activate the appropriate icon element by its name. 
		// Names of elements are predefined in the prefab .xml file.
		switch(icon)
		{
			case UnitPointBurstController.StatusIcon.BuffPwr:
				pbElements.buffStr.setEnabled(true);
				break;
			case UnitPointBurstController.StatusIcon.DebuffPwr:
				pbElements.debuffStr.setEnabled(true);
				break;
			case UnitPointBurstController.StatusIcon.BuffInit:
				pbElements.buffInit.setEnabled(true);
				break;
			case UnitPointBurstController.StatusIcon.DebuffInit:
				pbElements.debuffInit.setEnabled(true);
				break;
			case UnitPointBurstController.StatusIcon.DebuffStun:
				pbElements.debuffStun.setEnabled(true);
				break;
			default:
				break;
		}
		
		this.PositionAndStartIconPointBurst(screenPos, pbElements, yOffset, xOffset);
	}
	
	public void CreatePointBurst(GameObject targetObject, PointBurstSmartElements pbElements, Texture2D icon, 
					float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// account for position difference between Unity and GUI stacks and account for celing clamp later in pipeline
		Vector3 targetPos = targetObject.transform.position;
		Vector3 screenPos = Camera.main.WorldToScreenPoint(
		                        new Vector3(targetPos.x, targetObject.GetComponentInChildren<SkinnedMeshRenderer>().bounds.extents.y + targetPos.y, targetPos.z));				
		
		this.CreatePointBurst(screenPos, pbElements, icon, yOffset, xOffset);
	}
	
	public void CreatePointBurst(Vector3 screenPos, PointBurstSmartElements pbElements, Texture2D icon, 
					float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// Toggle on point burst set
		pbElements.pointBurstContainer.setEnabled(true);
		
		// Intended to use this other icon for news and happenings message in unit granted
		// pip such as Shield, Vital Drain, or Parry
		// assign icon to pre-configured object in smart prefab
		pbElements.OtherIcon.image = icon;
		// turn on
		pbElements.OtherIcon.setEnabled(true);
		
		this.PositionAndStartIconPointBurst(screenPos, pbElements, yOffset, xOffset);
	}
	
	private void PositionAndStartIconPointBurst(Vector3 screenPos, PointBurstSmartElements pbElements, 
	                              				float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// set start position
		pbElements.pointBurstContainer.setPosition( new Vector2( xOffset + screenPos.x, yOffset + ( Screen.height - screenPos.y)));
			
		// create end rectangle
		Rect nextIconPosition = new Rect();
		// WorldToScreenPoint counts y up from the bottom, while the GUI counts down from the top,
		// hence Screen.height - y. With a height of 640, screen y 500 and the default -25 offset,
		// the start y is 115.
		nextIconPosition = pbElements.pointBurstContainer.rect;
		nextIconPosition.y -= UnityEngine.Random.Range(MIN_Y_BOUNDS, MAX_Y_BOUNDS);
		// The end point rises by 30 to 50 and shifts exactly 50 left, since both icon x bounds are
		// 50. Only the rect's origin is then clamped, to between 2.1 and the iGUI screen size.
		nextIconPosition.x -= UnityEngine.Random.Range(MIN_X_BOUNDS_ICON, MAX_X_BOUNDS_ICON);
		
		// make sure no part of the container goes off screen
		nextIconPosition.y = Mathf.Clamp(nextIconPosition.y, MIN_SCREENSPACE_CLAMP, iGUIRoot.screenHeight); 
		nextIconPosition.x = Mathf.Clamp(nextIconPosition.x, MIN_SCREENSPACE_CLAMP, iGUIRoot.screenWidth); 
			
		// Runs on the injected CoroutineCreator, which must be in place before any burst is
		// created.
		_coroutineCreator.StartCoroutine(ShowPointBurst(pbElements, nextIconPosition, ICON_POINT_BURST_MOVE_TIME, ICON_POINT_BURST_DURATION));
	}

	public void CreatePointBurst(GameObject targetObject, PointBurstSmartElements pbElements, string text, Color color, 
					bool crit = false, bool factionOffset = false, float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// account for position difference between Unity and GUI stacks and account for celing clamp later in pipeline
		Vector3 targetPos = targetObject.transform.position;
		Vector3 screenPos = Camera.main.WorldToScreenPoint(
		                        new Vector3(targetPos.x, targetObject.GetComponentInChildren<SkinnedMeshRenderer>().bounds.extents.y + targetPos.y, targetPos.z));			
		
		this.CreatePointBurst(screenPos, pbElements, text, color, crit, factionOffset, yOffset, xOffset);
	}
	
	public void CreatePointBurst(Vector3 screenPos, PointBurstSmartElements pbElements, string text, Color color, 
					bool crit = false, bool factionOffset = false, float yOffset = Y_OFFSET, float xOffset = X_OFFSET)
	{
		// Toggle on point burst set
		pbElements.pointBurstContainer.setEnabled(true);
		
		// Special case to turn on the text label with the burst.
		// Name of the label element is predefined in the prefab .xml file.
		pbElements.pointBurstLabel.label.text = text;
		pbElements.pointBurstLabel.labelColor = color;
		
		// Crit types are 2.5 times their regular size
		if(crit)
		{
			// Scaling to 2.5 times runs over 0.45 s alongside the move.
			pbElements.pointBurstContainer.scaleTo(2.5f, CRIT_SCALE_DURATION);
		}	
		
		// set start position
		pbElements.pointBurstContainer.setPosition( new Vector2( xOffset + screenPos.x, yOffset + ( Screen.height - screenPos.y)));
			
		// create end rectangle
		Rect nextIconPosition = new Rect();
		nextIconPosition = pbElements.pointBurstContainer.rect;
		nextIconPosition.y -= UnityEngine.Random.Range(MIN_Y_BOUNDS, MAX_Y_BOUNDS);
		
		if(factionOffset) 
		{
			// Range with equal bounds returns that value, so faction bursts drift exactly 100
			// right and others not at all.
			nextIconPosition.x += UnityEngine.Random.Range(100f, 100f);
		} 
		else
		{
			nextIconPosition.x += UnityEngine.Random.Range(MIN_X_BOUNDS, MAX_X_BOUNDS);
		}

		// make sure no part of the container goes off screen
		nextIconPosition.y = Mathf.Clamp(nextIconPosition.y, MIN_SCREENSPACE_CLAMP, iGUIRoot.screenHeight); 
		nextIconPosition.x = Mathf.Clamp(nextIconPosition.x, MIN_SCREENSPACE_CLAMP, iGUIRoot.screenWidth); 

		// Text moves for 1 s and is cleaned up after 1.25 s. Icons use 0.25 s and 0.75 s.
		_coroutineCreator.StartCoroutine(ShowPointBurst(pbElements, nextIconPosition, TEXT_POINT_BURST_MOVE_TIME, TEXT_POINT_BURST_DURATION));
	}

	private IEnumerator ShowPointBurst(PointBurstSmartElements pbElements, Rect targetRect, float moveTime, float duration)
	{
		pbElements.pointBurstContainer.moveTo(pbElements.pointBurstContainer.rect, targetRect, moveTime);

		// The wait starts with the move, so a text burst rests 0.25 s at its end point.
		yield return new WaitForSeconds(duration);
		
		CleanupPointBurst(pbElements);
	}
}
