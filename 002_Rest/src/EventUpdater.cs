/// <summary>
/// Fetches the game events again when the active one ends or the next one starts, so ranks, banners
/// and claimable rewards follow the event calendar.
/// </summary>
public class EventUpdater
{
	[Inject]
	private Domain _domain;
	[Inject]
	private CoroutineCreator _coroutineCreator;

	/// <summary>
	/// Counts the calls, so that only the latest queued expiry acts.
	/// </summary>
	private int _queueCount;

	/// <summary>
	/// Waits until the soonest end of the active event or start of the upcoming one, then fetches
	/// the events and queues the next expiry. Does nothing when neither lies ahead.
	/// </summary>
	public void QueueNextEventForExpiry()
	{
		long now = _domain.DeviceInfo.ServerAdjustedCurrentTime;
		long next = long.MaxValue;
		GameEventDO activeEvent = _domain.GameEvents.CurrentActiveEvent;
		if (activeEvent != null)
		{
			// An event is active up to and including its EndTime.
			next = activeEvent.EndTime + 1;
		}
		GameEventDO upcomingEvent = _domain.GameEvents.UpcomingEvent;
		if (upcomingEvent != null && upcomingEvent.StartTime < next)
		{
			next = upcomingEvent.StartTime;
		}
		if (next == long.MaxValue)
		{
			return;
		}

		int queued = ++_queueCount;
		_coroutineCreator.DelayAction(() =>
		{
			if (queued != _queueCount)
			{
				return;
			}
			_domain.GameEvents.InvalidateCache();
			Services.GetGameEvent(new ServiceActions(succeeded: QueueNextEventForExpiry));
		}, next - now);
	}
}
