using System.Collections.Generic;

/// <summary>
/// Analytics events are measures scoped in 3 levels - Category, Action and Label. The definition of these levels is left to you. Some examples for each are provided below to give you a starting point.
///
/// Category	Action	Label
/// Games	Play	Angry Birds
/// Games	Pause	Angry Birds
/// Games	Resume	Angry Birds
/// Games	End	Angry Birds
/// Social	Like	SKAlertView
/// Social	Click	SKAlertView
/// Music	Listen	Jazz
/// Music	Listen	Pop
/// Music	Listen	Classic
/// </summary>
public class AnalyticsEvent : AnalyticsEventBase, IAnalyticsEvent
{
    protected string _category;
    protected string _action;
    protected string _label;
    protected int _value = -1;

    public AnalyticsEvent()
    {
    }

    public string Category
    {
        get { return _category; }
        set { _category = value; }
    }

    public string Action
    {
        get { return _action; }
        set { _action = value; }
    }

    public string Label
    {
        get { return _label; }
        set { _label = value; }
    }

    public int Value
    {
        get { return _value; }
        set { _value = value; }
    }
  
    /// <summary>
    /// Fixed keys are written last, so SetField cannot override "t", "ec" or "ea" once this runs.
    /// </summary>
    public IDictionary<string, string> GetEventData()
    {
        _eventData["t"] = GetRequestType();
        _eventData["ec"] = _category;
        _eventData["ea"] = _action;

        // Label is only added when set; an earlier "el" from SetField survives if it stays null.
        if (_label != null)
        {
            _eventData["el"] = _label;
        }

        // Value defaults to -1 so "ev" is omitted unless a value of zero or more is assigned.
        if (_value >= 0)
        {
            _eventData["ev"] = _value.ToString();
        }
        
        // Returns the live dictionary, not a copy; callers that modify it change this event.
        return _eventData;
    }

    /// <summary>
    /// Formats this instance as a string representation.
    /// </summary>
    public override string ToString ()
    {
        return string.Format ("[AnalyticsEvent: EventType={0}, Category={1}, Action={2}, Label={3}, Value={4}]",
                              EventType, Category, Action, Label, Value);
    }

    void IAnalyticsEvent.SetField(string name, object value) {
        SetField(name, value);
    }

    void IAnalyticsEvent.SetCustomDimension(AnalyticsDimension dimension, object value) {
        SetCustomDimension(dimension, value);
    }
}
