/// <summary>
/// Email and text messages where the platform has neither: nothing can be sent, and a dialog asked
/// for fails at once.
/// </summary>
public class EmailAndSmsNoOpPlugin : EmailAndSmsPlugin
{
	public override bool IsSimReady()
	{
		return false;
	}

	protected override bool CanComposeEmail
	{
		get { return false; }
	}

	public override void PresentTextMessageDialog(string message)
	{
		RaiseTextMessageFailed();
	}

	public override void PresentEmailMessageDialog(string subject, string message)
	{
		RaiseEmailFailed();
	}
}
