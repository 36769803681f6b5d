/// <summary>
/// A class that logs through the LogExtensions methods: this.Log, this.LogWarning and the like.
/// </summary>
public interface ILoggable
{
}
