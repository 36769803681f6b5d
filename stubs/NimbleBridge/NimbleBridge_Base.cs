// Stand-in for the Nimble native SDK bridge's base: tells which bridge runs.
public class NimbleBridge_Base
{
	public static string GetReleaseVersion()
	{
		return "0.0.0-stand-in";
	}
}
