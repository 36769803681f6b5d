using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches the nexus events on the server's clock and tells when one starts, ends or becomes
/// locked, so an open hub can add, drop or refresh it.
/// </summary>
public class NexusEventUpdater : MonoBehaviour
{
	[Inject]
	private Domain _domain;

	public event Action<NexusMapEventDO> EventStarted;
	public event Action<NexusMapEventDO> EventEnded;
	public event Action<NexusMapEventDO> EventLocked;

	private readonly Dictionary<string, bool> _wasActive = new Dictionary<string, bool>();
	private readonly Dictionary<string, bool> _wasLocked = new Dictionary<string, bool>();

	/// <summary>
	/// States are kept by event id, so a refetched event carries on from the one it replaces. An
	/// event seen for the first time only sets the state it is compared with later.
	/// </summary>
	private void Update()
	{
		if (_domain == null || _domain.NexusMapEventCollection == null)
		{
			return;
		}
		foreach (NexusMapEventDO nexusEvent in new List<NexusMapEventDO>(_domain.NexusMapEventCollection.NexusEvents))
		{
			bool active = nexusEvent.CurrentlyActive;
			bool locked = nexusEvent.IsLocked;
			bool wasActive;
			bool wasLocked;
			if (_wasActive.TryGetValue(nexusEvent.Id, out wasActive))
			{
				_wasLocked.TryGetValue(nexusEvent.Id, out wasLocked);
				if (active && !wasActive && EventStarted != null)
				{
					EventStarted(nexusEvent);
				}
				else if (!active && wasActive && EventEnded != null)
				{
					EventEnded(nexusEvent);
				}
				if (active && locked && !wasLocked && EventLocked != null)
				{
					EventLocked(nexusEvent);
				}
			}
			_wasActive[nexusEvent.Id] = active;
			_wasLocked[nexusEvent.Id] = locked;
		}
	}
}
