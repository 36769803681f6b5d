using System.Collections.Generic;

/// <summary>
/// The player's allies and pending ally requests as the server last sent them.
/// </summary>
public class AllyListDO : DomainObject
{
	public List<AllyDO> Allies { get; } = new List<AllyDO>();

	/// <summary>
	/// How many allies the list may hold.
	/// </summary>
	public int MaxSize { get; set; }

	/// <summary>
	/// When the list was last fetched.
	/// </summary>
	private readonly CacheTimestamp _cacheTimestamp = new CacheTimestamp();

	public int NumberOfAllies
	{
		get { return CountWithStatus(AllyStatus.ALLIED); }
	}

	/// <summary>
	/// Requests the player sent that the other player has not answered yet.
	/// </summary>
	public int NumberOfPendingAllies
	{
		get { return CountWithStatus(AllyStatus.REQUEST_SENT); }
	}

	public int NumberOfRequestsReceived
	{
		get { return CountWithStatus(AllyStatus.REQUEST_RECEIVED); }
	}

	public void Cache()
	{
		_cacheTimestamp.Cache();
	}

	public void addAlly(AllyDO ally)
	{
		Allies.Add(ally);
		Change();
	}

	/// <summary>
	/// Replaces the entry for the same player, or adds the ally when the list has none.
	/// </summary>
	public void updateAlly(AllyDO ally)
	{
		int index = Allies.FindIndex(existing => existing.AllyId == ally.AllyId);
		if (index < 0)
		{
			Allies.Add(ally);
		}
		else
		{
			Allies[index] = ally;
		}
		Change();
	}

	public void removeAlly(string allyId)
	{
		Allies.RemoveAll(ally => ally.AllyId == allyId);
		Change();
	}

	public AllyDO GetAllyDOInListWithAllyCode(long allyCode)
	{
		return Allies.Find(ally => ally.AllyCode == allyCode);
	}

	private int CountWithStatus(AllyStatus status)
	{
		return Allies.FindAll(ally => ally.AllyStatus == status).Count;
	}
}
