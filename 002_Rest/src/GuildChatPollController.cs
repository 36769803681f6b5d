using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fetches new guild chat messages at intervals while the player is in a guild. While the chat is
/// on screen it polls at the first of the configured on-screen intervals, and steps to the next
/// one after each poll that brought nothing new; a poll with news, or a manual poll, starts the
/// list again. Off screen it uses the off-screen interval.
/// </summary>
public class GuildChatPollController : MonoBehaviour
{
	[Inject]
	private Domain _domain;
	[Inject]
	private Config _config;
	[Inject]
	private UpdateGuildMessagesService _updateGuildMessagesService;

	private bool _onScreen;
	private int _intervalIndex;
	private float _secondsUntilPoll;
	private bool _polling;

	public void ChangeOnScreen(bool onScreen)
	{
		_onScreen = onScreen;
		RestartIntervals();
	}

	/// <summary>
	/// Messages were just fetched by other means, so the next poll waits a full first interval.
	/// </summary>
	public void ManuallyPolled()
	{
		RestartIntervals();
	}

	private void Update()
	{
		if (_polling || _domain == null || _domain.Player.Guild == null)
		{
			return;
		}
		_secondsUntilPoll -= Time.deltaTime;
		if (_secondsUntilPoll > 0f)
		{
			return;
		}
		Poll();
	}

	private void Poll()
	{
		_polling = true;
		long lastMessageTime = _domain.GuildChatDO.LastMessageTimestamp;
		_updateGuildMessagesService.Call(new ServiceActions(
			succeeded: () =>
			{
				if (_domain.GuildChatDO.LastMessageTimestamp != lastMessageTime)
				{
					_intervalIndex = 0;
				}
				else
				{
					_intervalIndex++;
				}
			},
			completed: () =>
			{
				_polling = false;
				_secondsUntilPoll = CurrentInterval();
			}).ErrorHandlerEnabled(false),
			new Protos.GuildMessagesRequest { LastKnownMessageTime = lastMessageTime });
	}

	private void RestartIntervals()
	{
		_intervalIndex = 0;
		_secondsUntilPoll = CurrentInterval();
	}

	/// <summary>
	/// The configured intervals are seconds separated by commas; past the end the last one holds.
	/// </summary>
	private float CurrentInterval()
	{
		string intervals = _onScreen ? _config.GetGuildChatOnScreenPollInterval() : _config.GetGuildChatOffScreenPollInterval();
		List<float> seconds = new List<float>();
		foreach (string interval in intervals.Split(','))
		{
			float value;
			if (float.TryParse(interval.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
			{
				seconds.Add(value);
			}
		}
		if (seconds.Count == 0)
		{
			return float.MaxValue;
		}
		return seconds[Mathf.Min(_intervalIndex, seconds.Count - 1)];
	}
}
