/*
 * Holds an event's type and a single string-to-string parameter map shared by the event classes.
 * Subclasses such as AnalyticsEvent write their own keys into _eventData and return that same
 * dictionary, so values added through SetField or SetCustomDimension stay in it across
 * GetEventData calls.
 */
using System;
using System.Collections.Generic;

public abstract class AnalyticsEventBase
{
    protected AnalyticsEventType _eventType;
    protected IDictionary<string, string> _eventData = new Dictionary<string, string>();

    protected AnalyticsEventBase()
    {
    }

    public AnalyticsEventType EventType
    {
        get { return _eventType; }
        set { _eventType = value; }
    }

    /// <summary>
    /// Return a lower cased string value of the corresponding AnalyticsEventType
    /// </summary>
    public string GetRequestType()
    {
        // The enum name lower-cased becomes the request type, e.g. a member named Event gives
        // "event".
        return _eventType.ToString().ToLower();
    }

    public void SetField(string name, object value)
    {
        _eventData[name] = value.ToString();
    }

    /// <summary>
    /// Extension of http://support.google.com/analytics/answer/1033867?hl=en
    /// </summary>
    public void SetCustomDimension(AnalyticsDimension dimension, object value)
    {
        if (value == null)
        {
            // Null is stored as an empty string so the key is still written.
            value = string.Empty;
        }

        // A dimension whose underlying value is 3 gives the key "cd3".
        string key = "cd" + (int)dimension;
        _eventData[key] = value.ToString();
    }
}
