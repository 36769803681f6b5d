/*
 * Packs client log entries into Protos messages, one ClientLog per element in list order, inside a
 * single ClientLogRequest.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogHistoryHelper
{
    public static Protos.ClientLog Build_ClientEmailRequest(LogType level, string message, string stacktrace)
    {
        Protos.ClientLog result = new Protos.ClientLog();
        // Stores the LogType member's name, not its numeric value.
        result.Level = level.ToString();
        result.Message = message;
        result.StackTrace = stacktrace;
        return result;
    }

    public static Protos.ClientLogRequest Build_ClientEmailRequest(LinkedList<LogHistory.LogElement> logElements)
    {
        Protos.ClientLogRequest result = new Protos.ClientLogRequest();
        foreach (LogHistory.LogElement log in logElements)
        {
            result.Log.Add(Build_ClientEmailRequest(log.logLevel, log.message, log.stackTrace));
        }
        return result;
    }
}
