/// <summary>
/// Holds a Hashtable of transition data; items are added or removed with object keys but queried
/// with string keys.
/// </summary>
public interface ITransitionInfo
{
    void SetTransitionInfo(System.Collections.Hashtable transitionInfo);
    void ClearTransitionInfo();
    bool HasTransitionInfo();
    void AddTransitionInfoItem(object key, object value);
    void RemoveTransitionInfoItem(object key);
    bool HasTransitionInfoItem(string key);
    object GetTransitionInfoItem(string key);
    string GetTransitionInfoItemString(string key);
}
