/*
 * Sends error, assert and exception log messages to the server under a sliding rate limit, and
 * schedules two repeating jobs with Unity's InvokeRepeating: periodic profile reports and server
 * pings. Initialize reads all limits and intervals from config, subscribes to lifecycle reset and
 * exit, starts both schedules and only then marks the object initialized. Incoming Unity log
 * messages arrive through UnityLogResponse, which is skipped in the editor. Every payload is built
 * by BuildClientLog, which adds the running exception count and the asset init duration before the
 * metadata is generated and sent. A lifecycle reset cancels both schedules.
 */
using System.Collections.Generic;
using UnityEngine;

public class RemoteLogger : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
  /// <summary>
  /// Warnings and plain logs never reach the server.
  /// </summary>
  private static readonly HashSet<LogType> LOG_TYPES_TO_SEND_TO_SERVER = new HashSet<LogType>()
  {
    LogType.Error,
    LogType.Assert,
    LogType.Exception
  };
  /// <summary>
  /// These defaults are overwritten from config in Initialize.
  /// </summary>
  private bool _exceptionReportingEnabled = true;
  private int _exceptionReportingTimeSpanSeconds = 60;
  private int _exceptionReportingMaxMessagesInTimeSpan = 5;
  private bool _profileReportingEnabled = true;
  private int _profileReportingInterval = 300;
  private int _profileReportingInitialDelay = 60;
  private bool _serverPingEnabled = true;
  private int _serverPingIntervalInSeconds = 300;
  private int _serverPingInitialDelay = 5;
  [Inject]
  private Config _config;
  [Inject]
  private Domain _domain;
  [Inject]
  private LifecycleController _lifecycleController;
  [Inject]
  private ClientLoggerUtil _clientLoggerUtil;
  [Inject]
  private TimeInfo _timeInfo;
  [Inject]
  private PingService _pingService;
  private bool _initialized;
  private int _exceptionNumber;
  /// <summary>
  /// _lastMessageSent and _messagesSentInTimeSpanCount form the rate-limit window used by
  /// ShouldSendMessage.
  /// </summary>
  private long _lastMessageSent;
  private long _messagesSentInTimeSpanCount;
  private long _assetInitDuration;

  public bool IsInitialized
  {
    get
    {
      return this._initialized;
    }
  }

  public void Initialize(InstanceInitializedCallback initializedCallback = null)
  {
    this._lifecycleController.SubscribeOnReset(new System.Action(this.HandleOnReset));
    this._lifecycleController.SubscribeOnExit(new System.Action(this.HandleOnExit));
    this._exceptionReportingEnabled = this._config.GetClientExceptionReportingEnabled();
    this._exceptionReportingTimeSpanSeconds = this._config.GetClientExceptionReportingTimeSpanSeconds();
    this._exceptionReportingMaxMessagesInTimeSpan = this._config.GetClientExceptionReportingMaxMessagesInTimeSpan();
    this._profileReportingEnabled = this._config.GetClientProfileReportingEnabled();
    this._profileReportingInterval = this._config.GetClientProfileReportingInterval();
    this._profileReportingInitialDelay = this._config.GetClientProfileReportingInitialDelay();
    this._serverPingEnabled = this._config.GetServerPingEnabled();
    this._serverPingIntervalInSeconds = this._config.GetServerPingIntervalInSeconds();
    this._serverPingInitialDelay = this._config.GetServerPingInitialDelay();
    this.StartRemoteReporting();
    this.StartServerPing();
    // Set last, so ShouldSendMessage refuses any messages until setup is complete.
    this._initialized = true;
    if (initializedCallback == null)
      return;
    initializedCallback(this);
  }

  private void HandleOnReset()
  {
    // CancelInvoke stops both the profile and ping schedules on this component.
    this.CancelInvoke();
  }

  public void Reset()
  {
    this._lifecycleController.UnsubscribeOnReset(new System.Action(this.HandleOnReset));
    this._lifecycleController.UnsubscribeOnExit(new System.Action(this.HandleOnExit));
    this.DestroyAll();
  }

  private void StartRemoteReporting()
  {
    if (this._exceptionReportingEnabled && this._exceptionReportingTimeSpanSeconds > 0)
      this.Log("StartRemoteReporting(): exceptionReportingTimeSpanSeconds = " + this._exceptionReportingTimeSpanSeconds + ", exceptionReportingMaxMessagesInTimeSpan = " + this._exceptionReportingMaxMessagesInTimeSpan);
    if (!this._profileReportingEnabled || this._profileReportingInterval <= 0)
      return;
    this.Log("StartRemoteReporting(): profileReportingInterval = " + this._profileReportingInterval + ", profileReportingInitialDelay = " + this._profileReportingInitialDelay);
    // Invoked by method name, so renaming SendProfileToServer silently stops the schedule.
    this.InvokeRepeating("SendProfileToServer", this._profileReportingInitialDelay, this._profileReportingInterval);
  }

  public void SendProfileToServer()
  {
    this._clientLoggerUtil.SendLogToServer(this.BuildClientLog(new Dictionary<string, string>()
    {
      {
        "ProfileResults",
        Profile.GetResults().ToString()
      }
    }));
    // Called only after the results have been turned into text and sent.
    Profile.Reset();
  }

  private void StartServerPing()
  {
    if (!this._serverPingEnabled || this._serverPingIntervalInSeconds <= 0)
      return;
    this.Log("StartServerPing(): serverPingIntervalInSeconds = " + this._serverPingIntervalInSeconds);
    this.InvokeRepeating("PingServer", this._serverPingInitialDelay, this._serverPingIntervalInSeconds);
  }

  public void PingServer()
  {
    // No ping is sent until an authentication id exists.
    if (string.IsNullOrEmpty(this._domain.Authentication.AuthId))
      return;
    ServiceActions serviceActions = new ServiceActions(null, null, null, true, true, true);
    serviceActions.Completed = new System.Action(() => this.Log("Completed"));
    serviceActions.Succeeded = new System.Action(() => this.Log("Succeeded"));
    serviceActions.Failed = new System.Action<string>(error => this.Log("Failed"));
    // The ping is sent without updating the FTUE state or sending the startup timestamp, and with
    // the service error handler off; the callbacks only write log lines.
    this._pingService.Call(serviceActions.UpdateFtueState(false).SendStartupTimestamp(false).ErrorHandlerEnabled(false), new Protos.PingRequest());
  }

  public void UnityLogResponse(string logString, string stackTrace, LogType type)
  {
    if (Application.isEditor)
      return;
    this.LogServer(logString, stackTrace, type);
  }

  private void LogServer(string message, string stacktrace, LogType logType)
  {
    if (!this.ShouldSendMessage(logType))
      return;
    // Counts only exceptions that passed the rate limit.
    if (logType == LogType.Exception)
      ++this._exceptionNumber;
    Dictionary<string, string> extraParameters = new Dictionary<string, string>();
    extraParameters.Add("LogLevel", logType.ToString());
    if (!string.IsNullOrEmpty(stacktrace))
      extraParameters.Add("StackTrace", (logType != LogType.Exception ? string.Empty : message) + stacktrace);
    if (!string.IsNullOrEmpty(message))
      extraParameters.Add("LogMessage", message);
    this._clientLoggerUtil.SendLogToServer(this.BuildClientLog(extraParameters));
  }

  private bool ShouldSendMessage(LogType logType)
  {
    // With a span of 60 and a max of 5: if the time since the last accepted message is over 60,
    // the count resets to 1; within the span, messages 2 to 5 are accepted and the sixth is
    // refused. Each accepted message moves the window start, but refused ones do not. While the
    // last-sent time is still 0, the first difference is the whole timestamp, so the first message
    // opens a new window.
    if (!this._initialized || !this._exceptionReportingEnabled || !RemoteLogger.LOG_TYPES_TO_SEND_TO_SERVER.Contains(logType))
      return false;
    long sinceLastSent = this._timeInfo.GetCurrentTimestamp() - this._lastMessageSent;
    if (this._exceptionReportingTimeSpanSeconds < sinceLastSent)
    {
      this._messagesSentInTimeSpanCount = 1L;
      this._lastMessageSent = this._timeInfo.GetCurrentTimestamp();
    }
    else
    {
      if (this._messagesSentInTimeSpanCount >= this._exceptionReportingMaxMessagesInTimeSpan)
        return false;
      ++this._messagesSentInTimeSpanCount;
      this._lastMessageSent = this._timeInfo.GetCurrentTimestamp();
    }
    return true;
  }

  private string BuildClientLog(Dictionary<string, string> extraParameters)
  {
    if (extraParameters == null)
      extraParameters = new Dictionary<string, string>();
    // Dictionary.Add throws if a caller already supplied either of these keys.
    extraParameters.Add("ExceptionNumber", this._exceptionNumber.ToString());
    extraParameters.Add("AssetInitDuration", this._assetInitDuration.ToString());
    return this._clientLoggerUtil.GenerateMetadata(extraParameters);
  }

  public void SetAssetInitDuration(long value)
  {
    // Reported as 0 until this is called.
    this._assetInitDuration = value;
  }

  private void HandleOnExit()
  {
  }
}
