/*
 * Contract for a text-message and email plugin. Each outcome has a register and a deregister
 * method taking an Action. The outcomes are sent, cancelled and failed for both, plus saved for
 * email only. It also declares capability checks, compose dialogs, a country blacklist test and
 * configuration.
 */
using System;

public interface IEmailAndSmsPlugin
{
	void RegisterTextMessageSentEventListener(Action listener);

	void RegisterTextMessageCancelledEventListener(Action listener);

	void RegisterTextMessageFailedEventListener(Action listener);

	void RegisterEmailSentEventListener(Action listener);

	void RegisterEmailSavedEventListener(Action listener);

	void RegisterEmailCancelledEventListener(Action listener);

	void RegisterEmailFailedEventListener(Action listener);

	void DeregisterTextMessageSentEventListener(Action listener);

	void DeregisterTextMessageCancelledEventListener(Action listener);

	void DeregisterTextMessageFailedEventListener(Action listener);

	void DeregisterEmailSentEventListener(Action listener);

	void DeregisterEmailSavedEventListener(Action listener);

	void DeregisterEmailCancelledEventListener(Action listener);

	void DeregisterEmailFailedEventListener(Action listener);

	bool IsSimReady();

	bool CanSendTextMessages();

	bool CanSendEmail();

	void PresentTextMessageDialog(string message);

	void PresentEmailMessageDialog(string subject, string message);

	bool IsAllowedForCountry(string countryCode, string[] blacklist);

	/// <summary>
	/// Every parameter is optional. A call whose only argument is a string binds to the overload
	/// below, because this one starts with a bool.
	/// </summary>
	void Configure(bool viralSmsEnabled = true, bool viralEmailEnabled = true, string[] viralSmsBlacklistedCountries = null, string[] viralEmailBlacklistedCountries = null, string geolocatedCountryCode = null);

	void Configure(string geolocatedCountryCode = null);
}
