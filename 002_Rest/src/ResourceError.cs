/// <summary>
/// Why a resource could not be had: the name asked for, its handle, the kind of failure, and the
/// asset loader's message and code.
/// </summary>
public class ResourceError
{
	public enum ResourceErrorType
	{
		LoadingError,
		CacheOutOfSpace
	}

	public readonly string ResourceName;
	public readonly ResourceHandle Handle;
	public readonly ResourceErrorType ErrorType;
	public readonly string ErrorMessage;
	public readonly int ErrorCode;

	public ResourceError(string resourceName, ResourceHandle handle, ResourceErrorType errorType, string errorMessage = null, int errorCode = 0)
	{
		ResourceName = resourceName;
		Handle = handle;
		ErrorType = errorType;
		ErrorMessage = errorMessage;
		ErrorCode = errorCode;
	}

	public override string ToString()
	{
		return ErrorType + " " + ResourceName + ": " + ErrorMessage + " (" + ErrorCode + ")";
	}
}
