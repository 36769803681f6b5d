/// <summary>
/// Stands in for the device's email and text message dialogs (iOS): the dialog is shown in the log,
/// and the person closes it without sending.
/// </summary>
public class EmailAndSmsiOSPlugin : EmailAndSmsPlugin
{
}
