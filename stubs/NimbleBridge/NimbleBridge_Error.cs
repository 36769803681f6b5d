// Stand-in for the Nimble native SDK bridge's error: what went wrong in a bridge call.
public class NimbleBridge_Error
{
	public NimbleBridge_Error(int code, string reason)
	{
		Code = code;
		Reason = reason;
	}

	public int Code { get; private set; }

	public string Reason { get; private set; }
}
