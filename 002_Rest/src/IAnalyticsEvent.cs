/*
 * Contract for an analytics event that gathers named fields and custom dimensions and exposes them
 * as string pairs.
 */
using System.Collections.Generic;

public interface IAnalyticsEvent
{
    IDictionary<string, string> GetEventData();
    void SetField(string name, object value);
    void SetCustomDimension(AnalyticsDimension dimension, object value);
}
