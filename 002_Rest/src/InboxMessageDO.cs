using Protos;

/// <summary>
/// A reward the server sent to the player's inbox, e.g. for redeeming an ally code.
/// </summary>
public class InboxMessageDO : DomainObject
{
	public InboxMessageDO(InventoryDelta award)
	{
		Award = award;
	}

	public InventoryDelta Award { get; private set; }
}
