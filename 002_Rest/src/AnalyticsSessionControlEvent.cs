using System.Collections.Generic;

/// <summary>
/// Session control events are measures used to explicitly start and end sessions
/// For the most part, you'll need to manually end a session. tracker-sdk already starts  
/// sessions automatically  and sets up a session end for you. The only caveat is that you 
/// need to make sure that the tracking session ends only after all your events have been 
/// queued for upload. If you have a number of app events occurring after your session end 
/// event, you can manually start and end your own sessions. An example of doing so is provided below.
/// To see the session lengths that your users are using your app, perform the following in your app. 
/// The easiest method is to add the calls in your app's active/background callbacks 
/// (or equivalent on your platform).
///
/// Example Code
/// Anatomy of a session control event
///
/// A session control event is recorded via a session control request to the tracking service. 
/// Examples of building control requests are shown below.
///
/// AnalyticsSessionControlEvent event;
/// event = new AnalyticsSessionControlEvent ();
/// event.State = AnalyticsSessionControlState.START;
/// SingularAnalytics.TrackSessionEvent (event);
/// //...
/// event = new AnalyticsSessionControlEvent ();
/// event.State = AnalyticsSessionControlState.END;
/// SingularAnalytics.TrackSessionEvent (event);
/// </summary>
public class AnalyticsSessionControlEvent : AnalyticsEventBase, IAnalyticsEvent
{
    private AnalyticsSessionControlState _state;

    public AnalyticsSessionControlEvent()
    {
    }

    public AnalyticsSessionControlState State
    {
        get { return _state; }
        set { _state = value; }
    }

    /// <summary>
    /// "t" and "sc" are rewritten on every call, so changing State between calls updates the
    /// returned data.
    /// </summary>
    public IDictionary<string, string> GetEventData()
    {
        _eventData["t"] = GetRequestType();
        // State is sent as its lower-cased enum name, e.g. START becomes "start".
        _eventData["sc"] = _state.ToString().ToLower();
        return _eventData;
    }

    /// <summary>
    /// Formats this instance as a string representation.
    /// </summary>
    public override string ToString ()
    {
        return string.Format ("[AnalyticsEvent: EventType={0}, State={1}]",
                              EventType, State);
    }

    void IAnalyticsEvent.SetField(string name, object value) {
        SetField(name, value);
    }

    void IAnalyticsEvent.SetCustomDimension(AnalyticsDimension dimension, object value) {
        SetCustomDimension(dimension, value);
    }
}
