/// <summary>
/// Two reset levels: FULL has the value 0 and REAUTH has the value 1.
/// </summary>
public enum ResetLevel
{
	FULL,
	REAUTH
}
