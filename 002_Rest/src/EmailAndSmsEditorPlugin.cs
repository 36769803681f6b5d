/// <summary>
/// Email and text messages in the editor: the dialog is shown in the log, and closes without
/// sending.
/// </summary>
public class EmailAndSmsEditorPlugin : EmailAndSmsPlugin
{
}
