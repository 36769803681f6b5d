/*
 * Wraps one battle record read from the protocol message, clamping power, health and max health to
 * zero or above.
 */
using UnityEngine;
using Protos;

public class UnitBattleDataDO : DomainObject, ILoggable
{
	private string _uuid;
	private int _squadIndex;
	private int _power;
	private int _health;
	private int _maxHealth;
	private bool _ally;

	public UnitBattleDataDO(UnitBattleData data)
	{
		_uuid = data.Id;
		_squadIndex = data.Squad;
		_power = Mathf.Max(0, data.Power);
		_health = Mathf.Max(0, data.Health);
		_maxHealth = Mathf.Max(0, data.MaxHealth);
		
		_ally = !data.Enemy;
	}

	public bool IsDead
	{
		get { return _health <= 0; }
	}

	public string UUID
	{
		get{ return _uuid; }
	}

	public int SquadIndex{
		get{ return _squadIndex; }
	}

	public int Power
	{
		get{ return _power; }
	}

	public int Health
	{
		get{ return _health; }
	}

	public int MaxHealth
	{
		get{ return _maxHealth; }
	}

	public float PercentHealth
	{
		// A ratio in 0..1 while health stays within max health, e.g. 30 of 120 gives 0.25; a max
		// health of 0 yields NaN or infinity.
		get{ return _health / (float)_maxHealth; }
	}

	public bool Ally
	{
		get{ return _ally; }
	}
}
