using System;
using System.Collections.Generic;

/// <summary>
/// Waits for a set of callbacks: Wait(callback, count) expects callback to report count more times
/// through Called(callback); once every expected call has come, the OnFinished action runs once and
/// the waiter is free for a new round. A callback is known by its method and target, so a method
/// group passed again is the same callback.
/// </summary>
public class Waiter
{
	private readonly Dictionary<Action, int> _pending = new Dictionary<Action, int>();
	private Action _onFinished;

	public Waiter Wait(Action callback, int count = 1)
	{
		int pending;
		_pending.TryGetValue(callback, out pending);
		_pending[callback] = pending + count;
		return this;
	}

	/// <summary>
	/// Sets the action run when the last expected call comes; at once if none is still expected.
	/// </summary>
	public Waiter OnFinished(Action onFinished)
	{
		_onFinished = onFinished;
		Finish();
		return this;
	}

	/// <summary>
	/// Reports one call of callback; a call that is not expected is ignored.
	/// </summary>
	public void Called(Action callback)
	{
		int pending;
		if (!_pending.TryGetValue(callback, out pending))
		{
			return;
		}
		if (pending > 1)
		{
			_pending[callback] = pending - 1;
		}
		else
		{
			_pending.Remove(callback);
		}
		Finish();
	}

	/// <summary>
	/// True while some call is still expected.
	/// </summary>
	public bool IsWaiting()
	{
		return _pending.Count > 0;
	}

	private void Finish()
	{
		if (_pending.Count > 0 || _onFinished == null)
		{
			return;
		}
		Action onFinished = _onFinished;
		_onFinished = null;
		onFinished();
	}
}
