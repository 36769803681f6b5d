/*
 * Keeps one listener list for each of the seven dialog outcomes, and subclasses report an outcome
 * by raising the matching list, either through the default dialogs or through
 * RaiseTextMessageFailed and RaiseEmailFailed. CanSendTextMessages and CanSendEmail combine the
 * values stored by Configure with the device checks IsSimReady and CanComposeEmail, which
 * subclasses may override. Until Configure is called, sending is switched on and the blacklists
 * and country are null, so every country is allowed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// What the email and text message plugins share: the listeners of the dialogs' outcomes, and
/// whether invitations may be sent at all (switched on, and not to a blacklisted country) besides
/// what the device can do. By default the device shows its dialog (here in the log) and the person
/// closes it without sending.
/// </summary>
public abstract class EmailAndSmsPlugin : IEmailAndSmsPlugin, ILoggable
{
	/// <summary>
	/// Adding the same listener twice makes it run twice for each outcome, and each Deregister call
	/// removes only one of those entries.
	/// </summary>
	private readonly List<Action> _textMessageSent = new List<Action>();
	private readonly List<Action> _textMessageCancelled = new List<Action>();
	private readonly List<Action> _textMessageFailed = new List<Action>();
	private readonly List<Action> _emailSent = new List<Action>();
	private readonly List<Action> _emailSaved = new List<Action>();
	private readonly List<Action> _emailCancelled = new List<Action>();
	private readonly List<Action> _emailFailed = new List<Action>();

	/// <summary>
	/// These hold the values of the last Configure call that CanSendTextMessages and CanSendEmail
	/// read.
	/// </summary>
	private bool _viralSmsEnabled = true;
	private bool _viralEmailEnabled = true;
	private string[] _viralSmsBlacklistedCountries;
	private string[] _viralEmailBlacklistedCountries;
	private string _geolocatedCountryCode;

	public void RegisterTextMessageSentEventListener(Action listener)
	{
		_textMessageSent.Add(listener);
	}

	public void RegisterTextMessageCancelledEventListener(Action listener)
	{
		_textMessageCancelled.Add(listener);
	}

	public void RegisterTextMessageFailedEventListener(Action listener)
	{
		_textMessageFailed.Add(listener);
	}

	public void RegisterEmailSentEventListener(Action listener)
	{
		_emailSent.Add(listener);
	}

	public void RegisterEmailSavedEventListener(Action listener)
	{
		_emailSaved.Add(listener);
	}

	public void RegisterEmailCancelledEventListener(Action listener)
	{
		_emailCancelled.Add(listener);
	}

	public void RegisterEmailFailedEventListener(Action listener)
	{
		_emailFailed.Add(listener);
	}

	public void DeregisterTextMessageSentEventListener(Action listener)
	{
		// List.Remove returns false and changes nothing when the listener was never added.
		_textMessageSent.Remove(listener);
	}

	public void DeregisterTextMessageCancelledEventListener(Action listener)
	{
		_textMessageCancelled.Remove(listener);
	}

	public void DeregisterTextMessageFailedEventListener(Action listener)
	{
		_textMessageFailed.Remove(listener);
	}

	public void DeregisterEmailSentEventListener(Action listener)
	{
		_emailSent.Remove(listener);
	}

	public void DeregisterEmailSavedEventListener(Action listener)
	{
		_emailSaved.Remove(listener);
	}

	public void DeregisterEmailCancelledEventListener(Action listener)
	{
		_emailCancelled.Remove(listener);
	}

	public void DeregisterEmailFailedEventListener(Action listener)
	{
		_emailFailed.Remove(listener);
	}

	public virtual bool IsSimReady()
	{
		return true;
	}

	/// <summary>
	/// The device has an email account to send from.
	/// </summary>
	protected virtual bool CanComposeEmail
	{
		get { return true; }
	}

	public bool CanSendTextMessages()
	{
		// Because of the short-circuit &&, IsSimReady is asked only after the switch and the
		// country check have both passed.
		return _viralSmsEnabled && IsAllowedForCountry(_geolocatedCountryCode, _viralSmsBlacklistedCountries) && IsSimReady();
	}

	public bool CanSendEmail()
	{
		return _viralEmailEnabled && IsAllowedForCountry(_geolocatedCountryCode, _viralEmailBlacklistedCountries) && CanComposeEmail;
	}

	public virtual void PresentTextMessageDialog(string message)
	{
		this.Log("Text message dialog: " + message);
		// The cancelled listeners run synchronously inside this call, before it returns.
		Raise(_textMessageCancelled);
	}

	public virtual void PresentEmailMessageDialog(string subject, string message)
	{
		this.Log("Email dialog: " + subject + ": " + message);
		Raise(_emailCancelled);
	}

	/// <summary>
	/// An unknown country is allowed.
	/// </summary>
	public bool IsAllowedForCountry(string countryCode, string[] blacklist)
	{
		// Example: countryCode "us" with blacklist ["US"] matches at index 0 (case is ignored), so
		// the result is false. With countryCode "FR", FindIndex returns -1, so the result is true.
		return string.IsNullOrEmpty(countryCode) || blacklist == null || Array.FindIndex(blacklist, code => string.Equals(code, countryCode, StringComparison.OrdinalIgnoreCase)) < 0;
	}

	/// <summary>
	/// A country code left out keeps the one given before.
	/// </summary>
	public void Configure(bool viralSmsEnabled = true, bool viralEmailEnabled = true, string[] viralSmsBlacklistedCountries = null, string[] viralEmailBlacklistedCountries = null, string geolocatedCountryCode = null)
	{
		_viralSmsEnabled = viralSmsEnabled;
		_viralEmailEnabled = viralEmailEnabled;
		// Unlike the country code, an omitted blacklist is stored as null, which lifts that
		// blacklist.
		_viralSmsBlacklistedCountries = viralSmsBlacklistedCountries;
		_viralEmailBlacklistedCountries = viralEmailBlacklistedCountries;
		Configure(geolocatedCountryCode);
	}

	public void Configure(string geolocatedCountryCode = null)
	{
		if (geolocatedCountryCode != null)
		{
			_geolocatedCountryCode = geolocatedCountryCode;
		}
	}

	/// <summary>
	/// The listener lists are private, so subclasses report failures through these two methods.
	/// </summary>
	protected void RaiseTextMessageFailed()
	{
		Raise(_textMessageFailed);
	}

	protected void RaiseEmailFailed()
	{
		Raise(_emailFailed);
	}

	private static void Raise(List<Action> listeners)
	{
		// Raising from a copy lets a listener register or deregister during the loop. Changing the
		// List while foreach enumerates it directly would throw InvalidOperationException.
		foreach (Action listener in listeners.ToArray())
		{
			listener();
		}
	}
}
