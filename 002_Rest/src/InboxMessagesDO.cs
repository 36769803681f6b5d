using System.Collections.Generic;

/// <summary>
/// The rewards waiting in the player's inbox until the player claims them.
/// </summary>
public class InboxMessagesDO : DomainObject
{
	public List<InboxMessageDO> InboxMessages { get; } = new List<InboxMessageDO>();

	/// <summary>
	/// The units of every message, in message order.
	/// </summary>
	public List<UnitDO> AggregateClaimableUnitsInInbox()
	{
		List<UnitDO> units = new List<UnitDO>();
		foreach (InboxMessageDO message in InboxMessages)
		{
			foreach (Protos.Unit unit in message.Award.Unit)
			{
				units.Add(UnitUtil.CreateUnitDO(unit));
			}
		}
		return units;
	}

	public void ClearInboxMessages()
	{
		InboxMessages.Clear();
	}
}
