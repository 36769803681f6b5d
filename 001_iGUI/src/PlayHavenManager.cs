/*
 * Callback delegate taking a notification name, a user-data dictionary and a notification
 * listener.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void NotificationCallback(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener);
