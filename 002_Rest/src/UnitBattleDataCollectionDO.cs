/*
 * Sorts a battle's unit records into player and enemy lists by each record's Enemy flag. Units are
 * looked up by UUID within the squad index set through SetPlayerSquadIndex. Each Populate replaces
 * both lists.
 */
using UnityEngine;
using Protos;
using System.Collections.Generic;

public class UnitBattleDataCollectionDO : DomainObject, ILoggable
{
	private int _playerSquadIndex;
	
	private List<UnitBattleDataDO> _playerUnitBattleData;
	private List<UnitBattleDataDO> _enemyUnitBattleData;

	public UnitBattleDataCollectionDO()
	{
		_playerUnitBattleData = new List<UnitBattleDataDO>();
		_enemyUnitBattleData = new List<UnitBattleDataDO>();
	}

	public void SetPlayerSquadIndex (int squadIndex)
	{
		_playerSquadIndex = squadIndex;
	}

	public void Clear()
	{
		_playerUnitBattleData.Clear();
		_enemyUnitBattleData.Clear();
	}

	public void Populate(IEnumerable<UnitBattleData> unitBattleData)
	{
		// Clearing first means a second Populate replaces the data rather than appending to it.
		Clear();

		foreach(UnitBattleData battleData in unitBattleData){
			if(battleData.Enemy){
				_enemyUnitBattleData.Add(new UnitBattleDataDO(battleData));
			}
			else {
				_playerUnitBattleData.Add(new UnitBattleDataDO(battleData));
			}
		}
	}

	public int Count
	{
		get{ return _playerUnitBattleData.Count + _enemyUnitBattleData.Count; }
	}

	public UnitBattleDataDO LookUpUnitBattleHealthForPlayer(string uuid)
	{
		// Both lookups match on the stored player squad index, so SetPlayerSquadIndex should be
		// called before lookups; until then the index is 0.
		return _playerUnitBattleData.Find(unit => unit.UUID == uuid && unit.SquadIndex == _playerSquadIndex);
	}

	public UnitBattleDataDO LookUpUnitBattleHealthForEnemy(string uuid)
	{
		return _enemyUnitBattleData.Find(unit => unit.UUID == uuid && unit.SquadIndex == _playerSquadIndex);
	}

	public UnitBattleDataDO LookUpUnitBattleHealthForUnit(string uuid)
	{
		// Player entries are searched first, so a UUID found in both lists resolves to the player
		// entry.
		UnitBattleDataDO result = LookUpUnitBattleHealthForPlayer(uuid);
		if(result == null){
			result = LookUpUnitBattleHealthForEnemy(uuid);
		}
		
		return result;
	}
}
