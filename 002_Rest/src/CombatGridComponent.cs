/*
 * Links grid cells to combat position objects for the player and opponent sides. Lookups scan the
 * relevant array, compare each position's cell coordinates, and log an error when nothing matches.
 * The base class calls PopulateDropPointList from Start, so once Start runs, the player positions
 * become the drop points. Plug toggling and child clearing act on player positions only.
 */
using UnityEngine;

public class CombatGridComponent : GridComponent
{

	public CombatPositionComponent[] PlayerPositions = null;
	public CombatPositionComponent[] OpponentPositions = null;
	public CombatPositionComponent PlayerGiantPosition = null;
	public CombatPositionComponent OpponentGiantPosition = null;
	
	public void ClearAllPlayerUnitsFromGrid ()
	{
		foreach (CombatPositionComponent pos in PlayerPositions)
		{
			// Destroy is deferred to the end of the frame, so removing children inside this loop
			// does not disturb the iteration, and the children still exist until the frame ends.
			foreach (Transform child in pos.transform)
			{
				Destroy (child.gameObject);
			}
		}
		
		// The giant position is optional and is skipped when unassigned.
		if (PlayerGiantPosition != null)
		{
			foreach (Transform child in PlayerGiantPosition.transform)
			{
				Destroy (child.gameObject);
			}
		}
	}
	
	public void HideAllPlugs() {
		foreach (CombatPositionComponent pos in PlayerPositions)
			if (pos.PositionPlug != null)
				pos.PositionPlug.SetActive(false);
	}
	
	public void ShowAllPlugs() {
		foreach (CombatPositionComponent pos in PlayerPositions)
			if (pos.PositionPlug != null)
				pos.PositionPlug.SetActive(true);
	}
	
	public GameObject GetPlayerPos(int cellX,int cellY)
	{
		GameObject go = GetPosFromRelevantList(cellX, cellY, ref PlayerPositions);
		if(go == null)
		{
			Debug.LogError("[CombatGridComponent] Failed to find player combat grid position for cell(" + cellX + "," + cellY + ")");
		}
		return go;
	}

	public GameObject GetOpponentPos(int cellX,int cellY)
	{
		GameObject go = GetPosFromRelevantList(cellX, cellY, ref OpponentPositions);
		if(go == null)
		{
			Debug.LogError("[CombatGridComponent] Failed to find opponent combat grid position for cell(" + cellX + "," + cellY + ")");
		}
		return go;
	}
	
	private GameObject GetPosFromRelevantList(int cellX, int cellY, ref CombatPositionComponent[] relevantList)
	{		
		GameObject gameObject = null;

		// The scan stops at the first null entry, so any positions after a gap are never matched.
		// If two entries share a cell, the later one wins: for example, with two entries at (1,2),
		// the second is returned.
		foreach (CombatPositionComponent position in relevantList)
		{
			
			if (position == null || position.gameObject == null)
				break;
			
			if (position.CellX == cellX && position.CellY == cellY)
				gameObject = position.gameObject;
		}
		return gameObject;
	}

	public void HideOpponentPositions ()
	{
		foreach (CombatPositionComponent pos in OpponentPositions)
		{
			pos.Hide();
		}
	}
	
	public override void PopulateDropPointList ()
	{
		foreach (CombatPositionComponent pos in PlayerPositions)
		{
			// The list is appended to and never cleared, so calling this twice adds each player
			// position twice.
			this.dropPointObjectList.Add(pos.gameObject);
		}
	}
}
