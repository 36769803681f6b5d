/*
 * Hooks Unity's log callback in Initialize and routes every message through UnityLogHook. Errors
 * and exceptions, minus ignored ones, are counted and sent as telemetry up to a fixed cap. Every
 * message goes to the remote logger once it is initialized. Debug builds also pass messages to the
 * in-game console with a shortened stack trace, and to the message manager. Instance lazily
 * resolves the injected object, and Reset clears both it and the Unity callback.
 */
using System;
using System.Text;
using UnityEngine;

public class Logger : ILoggable, IInitializable, ILifecycleAware
{
  /// <summary>
  /// "\r\n" comes first, so a Windows line ending is split as one separator rather than leaving a
  /// stray "\r".
  /// </summary>
  private static readonly string[] STACK_TRACE_SPLIT_SEPARATOR = new string[2]{ "\r\n", "\n" };
  /// <summary>
  /// Matched as substrings anywhere in the log text.
  /// </summary>
  private static readonly string[] ERRORS_TO_IGNORE = new string[1]{ "Failed to post to a semaphore" };
  /// <summary>
  /// _errorCount is never lowered, so after 100 counted errors no further telemetry is sent for
  /// this object's lifetime.
  /// </summary>
  private const int MAX_ERRORS_REPORTED_TO_TELEMETRY = 100;
  private const int MAX_ERROR_STRING_LENGTH = 200;
  private const int MAX_STACK_TRACE_FRAMES = 8;
  [Inject]
  private RemoteLogger _remoteLogger;
  [Inject]
  private MessageManager _messageManager;
  [Inject]
  private IConsole _console;
  [Inject]
  private PrototypeSynergyService _synergyProxy;
  private int _errorCount;
  private static Logger _instance;

  public static Logger Instance
  {
    get
    {
      if (Logger._instance == null)
        Logger._instance = Injector.Instance.Get<Logger>(null, null);
      return Logger._instance;
    }
  }

  public void Initialize(InstanceInitializedCallback initializedCallback = null)
  {
    this.Log("Registering unity log callback");
    Application.RegisterLogCallback(new Application.LogCallback(this.UnityLogHook));
    if (initializedCallback == null)
      return;
    initializedCallback(this);
  }

  public void Reset()
  {
    Logger._instance = null;
    Application.RegisterLogCallback(null);
  }

  private void UnityLogHook(string logString, string stackTrace, LogType type)
  {
    if (type == LogType.Error || type == LogType.Exception)
    {
      if (this.ShouldIgnoreError(logString))
        return;
      // Counted even when the telemetry service is not set up, so errors before setup still use up
      // the cap.
      ++this._errorCount;
      if (this._errorCount <= MAX_ERRORS_REPORTED_TO_TELEMETRY && this._synergyProxy.IsSetup())
      {
        string message = null;
        // A 250-character message is cut to its first 200 characters; shorter ones pass unchanged.
        if (logString.Length > MAX_ERROR_STRING_LENGTH)
          message = logString.Substring(0, MAX_ERROR_STRING_LENGTH);
        else
          message = logString;
        this._synergyProxy.SendRequiredTelemetryEvent(90001, SynergyTrackingEventKey.Message, message, SynergyTrackingEventKey.Message, string.Empty, SynergyTrackingEventKey.Annotation, string.Empty);
      }
    }
    if (this._remoteLogger.IsInitialized)
      this._remoteLogger.UnityLogResponse(logString, stackTrace, type);
    // Release builds stop here, after telemetry and remote logging.
    if (!Debug.isDebugBuild)
      return;
    if (this._console != null)
      this._console.Append(logString, this.AbbreviateStackTrace(stackTrace), type);
    this._messageManager.UnityLogResponse(logString, stackTrace, type);
  }

  private string AbbreviateStackTrace(string stackTrace)
  {
    string[] lines = stackTrace.Split(Logger.STACK_TRACE_SPLIT_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
    if (lines.Length > 1)
    {
      StringBuilder stringBuilder = new StringBuilder();
      int frameCount = lines.Length;
      if (frameCount > MAX_STACK_TRACE_FRAMES)
        frameCount = MAX_STACK_TRACE_FRAMES;
      for (int index = 1; index < frameCount; ++index)
        stringBuilder.AppendLine(lines[index]);
      return stringBuilder.ToString();
    }
    return stackTrace;
  }

  private bool ShouldIgnoreError(string logString)
  {
    foreach (string str in Logger.ERRORS_TO_IGNORE)
    {
      if (logString.Contains(str))
        return true;
    }
    return false;
  }
}
