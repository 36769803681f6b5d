using System.Text;
using iGUI;
using UnityEngine;

/// <summary>
/// The developer console's window, over every other view: the console's log history, newest last,
/// and a line to type a command into (run by the go button or the enter key). The email button
/// sends the history to the server, the clear button empties it, the close button hides the console.
/// </summary>
public class ConsoleView : GlobalView
{
	[Inject]
	private IConsole _console;
	[Inject]
	private LogClientMessageService _logClientMessageService;

	private ConsoleElements Elements
	{
		get { return (ConsoleElements)_elements; }
	}

	public override int InitialDepth
	{
		get { return (int)DepthEnum.Console; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("ConsoleV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.GoButton.clickUpCallback = OnGo;
		Elements.InputBox.enterKeyCallback = OnGo;
		Elements.EmailButton.clickUpCallback = OnEmail;
		Elements.ClearButton.clickUpCallback = caller => _console.Clear();
		Elements.CloseButton.clickUpCallback = caller => _console.Hide();
		Refresh();
	}

	/// <summary>
	/// Shows the history, cut from the front to the length the config allows, scrolled to its end.
	/// </summary>
	public void Refresh()
	{
		if (Elements == null)
		{
			return;
		}
		StringBuilder text = new StringBuilder();
		foreach (LogHistory.LogElement element in _console.GetLogHistory())
		{
			text.Append(element.message).Append('\n');
			if (element.logLevel != LogType.Log && !string.IsNullOrEmpty(element.stackTrace))
			{
				text.Append(element.stackTrace).Append('\n');
			}
		}
		int maxLength = _config.GetClientConsoleMaxLength();
		if (text.Length > maxLength)
		{
			text.Remove(0, text.Length - maxLength);
		}
		Elements.ConsoleBox.value = text.ToString();
		Elements.ScrollBox.refreshRect();
		Elements.ScrollBox.setScrollPosition(Elements.ScrollBox.GetMaxScrollPosition());
	}

	private void OnGo(iGUIElement caller)
	{
		string line = Elements.InputBox.value;
		Elements.InputBox.value = string.Empty;
		_console.ExecuteCommand(line);
	}

	private void OnEmail(iGUIElement caller)
	{
		_logClientMessageService.Call(new ServiceActions
		{
			Completed = () => { },
			Succeeded = () => _console.Append("Log sent"),
			Failed = error => _console.Append("Sending the log failed: " + error, null, LogType.Warning)
		}, LogHistoryHelper.Build_ClientEmailRequest(_console.GetLogHistory()));
	}

	public override bool OnBackPressed()
	{
		_console.Hide();
		return true;
	}
}
