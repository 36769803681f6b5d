using System.Collections.Generic;

/// <summary>
/// One action of a battle, as the battle system replays it: the unit that acts, the ability it
/// uses (none for a turn it only passes through), whether it struck critically, the change it made
/// to each target's health, power and initiative, and the ailments it set or cleared.
/// </summary>
public class BattleActionDO : DomainObject
{
	private string _unitId;
	private string _abilityId;
	private bool _crit;
	private List<StatusAilments> _ailments = new List<StatusAilments>();
	private List<Protos.Target> _targets;

	public BattleActionDO(Protos.BattleAction action)
	{
		_unitId = action.UnitId;
		_abilityId = action.AbilityId;
		_crit = action.Crit;
		foreach (Protos.StatusAilments ailment in action.Ailment)
		{
			_ailments.Add((StatusAilments)ailment);
		}
		_targets = action.Target;
	}

	public string UnitId
	{
		get { return _unitId; }
	}

	public string AbilityId
	{
		get { return _abilityId; }
	}

	public bool Crit
	{
		get { return _crit; }
	}

	public List<StatusAilments> Ailments
	{
		get { return _ailments; }
	}

	public List<Protos.Target> Targets
	{
		get { return _targets; }
	}
}
