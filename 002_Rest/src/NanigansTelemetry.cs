/*
 * Turns game tracking events into query-string URLs and hands each one to the hosting web page
 * through Application.ExternalCall. Each event is a string dictionary holding app id, type, name
 * and user id. While either id is empty, events wait in _eventCache and a coroutine polls every
 * two seconds for the player's id, then re-stamps and posts the whole queue. TryToUseSynergyEvent
 * is the entry point for game events: its first call posts a visit event, and two event types map
 * to install and tutorial-complete events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NanigansTelemetry : ILoggable
{
	[Inject]
	private CoroutineCreator _coroutineCreator;
	[Inject]
	private Domain _domain;

	public static readonly string ATTR_TYPE_USER = "user";
	public static readonly string ATTR_TYPE_INSTALL = "install";
	public static readonly string ATTR_TYPE_PURCHASE = "purchase";
	public static readonly string ATTR_TYPE_VISIT = "visit";

	public static readonly string ATTR_NAME_TUTORIAL = "tutorial";
	public static readonly string ATTR_NAME_MAIN = "main";
	public static readonly string ATTR_NAME_DAU = "dau";
	public static readonly string ATTR_NAME_PURCHASE_QUANTITY = "qty";
	public static readonly string ATTR_NAME_PURCHASE_VALUE = "value";
	public static readonly string ATTR_NAME_PURCHASE_SKU = "sku";
	public static readonly string ATTR_NAME_PURCHASE_UNIQUE = "unique";

	public static readonly string ATTR_APP_ID = "app_id";
	public static readonly string ATTR_TYPE = "type";
	public static readonly string ATTR_NAME = "name";
	public static readonly string ATTR_USER_ID = "user_id";

	private const int INSTALL_TRIGGER_EVENT_TYPE = 2404;
	private const int TUTORIAL_MESSAGE_EVENT_TYPE = 60004;

	private static readonly string NANIGANS_API_BASE_URL = "//api.nanigans.com/event.php?";
	private static readonly float _timeBetweenWaitsForRequiredInfo = 2.0f;
	
	/// <summary>
	/// Only WaitForRequiredParameters assigns this, so the first event an instance posts always
	/// goes through the cache.
	/// </summary>
	private string _userId = string.Empty;
	private string _appId = "YOUR_NANIGANS_APP_ID";
	private bool _visitEventPosted = false;
	/// <summary>
	/// Stays true across the whole chain of polling coroutines, so PostEvent starts only one chain
	/// however many events are queued.
	/// </summary>
	private bool _waitingForRequiredParameters = false;
	private List<Dictionary<string, string>> _eventCache = new List<Dictionary<string, string>>();

	public NanigansTelemetry()
	{
	}

	public void TryToUseSynergyEvent(int eventType, SynergyTrackingEventKey param1Type = default(SynergyTrackingEventKey), string param1Value = "", SynergyTrackingEventKey param2Type = default(SynergyTrackingEventKey), string param2Value = "", SynergyTrackingEventKey param3Type = default(SynergyTrackingEventKey), string param3Value = "")
	{
		if (!_visitEventPosted)
		{
			PostVisitEvent();
		}

		// Other event types post nothing beyond the visit event. The same holds for tutorial
		// messages whose first value is not the step-complete text, or that arrive before the last
		// FTUE step is finished.
		if (eventType == INSTALL_TRIGGER_EVENT_TYPE)
		{
			PostInstallEvent();
		}
		else if (eventType == TUTORIAL_MESSAGE_EVENT_TYPE && param1Value == "Tutorial Step Complete" && FTUEManager.Instance.IsLastFTUEStepFinished())
		{
			PostTutorialCompleteEvent();
		}
	}

	public void PostEvent(string type, string name, Dictionary<string, string> parameters = null)
	{
		if(String.IsNullOrEmpty(type) || String.IsNullOrEmpty(name))
		{
			this.LogError("NanigansTelemetry.PostEvent failed: bad parameters!");
		}

		Dictionary<string, string> finalParams = new Dictionary<string, string>();
		finalParams.Add(ATTR_APP_ID, _appId);
		finalParams.Add(ATTR_TYPE, type);
		finalParams.Add(ATTR_NAME, name);
		finalParams.Add(ATTR_USER_ID, _userId);

		if (parameters != null && parameters.Count > 0)
		{
			finalParams.Merge(parameters);
		}

		PostEvent(finalParams);
	}

	private void PostVisitEvent()
	{
		PostEvent(ATTR_TYPE_VISIT, ATTR_NAME_DAU);
		_visitEventPosted = true;
	}

	private void PostInstallEvent()
	{
		PostEvent(ATTR_TYPE_INSTALL, ATTR_NAME_MAIN);
	}

	private void PostTutorialCompleteEvent()
	{
		PostEvent(ATTR_TYPE_USER, ATTR_NAME_TUTORIAL);
	}

	public void PostPurchaseEvent( string productId, string unique = null)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add(ATTR_NAME_PURCHASE_QUANTITY, "1");
		parameters.Add(ATTR_NAME_PURCHASE_VALUE, _domain.Store.GetDollarValueInCents(productId).ToString());
		parameters.Add(ATTR_NAME_PURCHASE_SKU, productId);

		// A caller-supplied id is sent as the unique key. Without one a fresh GUID is used, so
		// each such call carries a distinct key.
		if (unique != null)
		{
			this.Log("Nanigans: PostPurchaseEvent: Normal transaction");
			parameters.Add(ATTR_NAME_PURCHASE_UNIQUE, unique);
		}
		else
		{
			this.Log("Nanigans: PostPurchaseEvent: Delayed transaction");
			parameters.Add(ATTR_NAME_PURCHASE_UNIQUE, Guid.NewGuid().ToString());
		}

		PostEvent(ATTR_TYPE_PURCHASE, ATTR_NAME_MAIN, parameters);
	}

	private void PostEvent(Dictionary<string, string> parameters)
	{
		// With both ids present the event is sent at once. Otherwise it joins the cache, and a
		// polling chain starts if none is running.
		if (CanPostEvents())
		{
			string url = ConstuctUrl(parameters);
			ExecuteJSSide(url);
		}
		else
		{
			_eventCache.Add(parameters);

			if (!_waitingForRequiredParameters)
			{
				_coroutineCreator.StartCoroutine(WaitForRequiredParameters());
			}
		}
	}

	private IEnumerator WaitForRequiredParameters()
	{
		_waitingForRequiredParameters = true;

		yield return new WaitForSeconds(_timeBetweenWaitsForRequiredInfo);

		if (!String.IsNullOrEmpty(_domain.Player.SynergyId))
		{
			_userId = _domain.Player.SynergyId;
		}

		if (CanPostEvents())
		{
			_waitingForRequiredParameters = false;
			PostEntireCache();
		}
		else
		{
			// Starts a new coroutine instead of looping and leaves the waiting flag true, so
			// PostEvent does not start a second chain.
			_coroutineCreator.StartCoroutine(WaitForRequiredParameters());
		}
	}

	private void PostEntireCache()
	{
		foreach (Dictionary<string, string> eventInCache in _eventCache)
		{
			// Cached events were built while an id was empty, so both ids are overwritten before
			// sending. PostEvent then sends directly because CanPostEvents now holds.
			eventInCache[ATTR_APP_ID] = _appId;
			eventInCache[ATTR_USER_ID] = _userId;
			PostEvent(eventInCache);
		}

		_eventCache.Clear();
	}

	private bool CanPostEvents()
	{
		return !String.IsNullOrEmpty(_userId) && !String.IsNullOrEmpty(_appId);
	}

	private string ConstuctUrl(Dictionary<string, string> parameters)
	{
		// Example: app_id=A, type=visit, name=dau, user_id=U gives the base followed by
		// app_id=A&type=visit&name=dau&user_id=U. The first pair is detected by the url still
		// equalling the base, and every later pair gets an ampersand in front. Pairs follow the
		// dictionary's enumeration order, and values are appended as given.
		string url = NANIGANS_API_BASE_URL;

		foreach (KeyValuePair<string, string> parameter in parameters)
		{
			if (url != NANIGANS_API_BASE_URL)
			{
				url += "&";
			}

			url += parameter.Key + "=" + parameter.Value;
		}

		return url;
	}

	private void ExecuteJSSide(string url)
	{
		// Calls a JavaScript function of the hosting page, passing the URL as its only argument.
		Application.ExternalCall("AddImgTagForNanigans", url);
		this.Log("NanigansTelemetry.ExecuteJSSide called: url = " + url);
	}
}
