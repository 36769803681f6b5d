/// <summary>
/// Interface to the Service Layer
/// </summary>
public interface IService
{
    /// <summary>
    /// Sends a protobuf request for the given service action.
    /// </summary>
    void Call(ServiceActions serviceActions, ProtoBuf.IExtensible request);
}
