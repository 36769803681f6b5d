/*
 * Custom telemetry event IDs for a web player, consecutive integers from 3136 to 3143.
 */
using UnityEngine;

public enum WebPlayerTelemetryCustomEvents
{
	EVT_WEBPLAYER_FOCUS_LOST = 3136,
	EVT_WEBPLAYER_FOCUS_GAIN = 3137,
	EVT_WEBPLAYER_BROWSER = 3138,
	EVT_WEBPLAYER_SCREEN_RESOLUTION = 3139,
	EVT_WEBPLAYER_CPU = 3140,
	EVT_WEBPLAYER_MEMORY_SIZE = 3141,
	EVT_WEBPLAYER_OS = 3142,
	EVT_WEBPLAYER_FULLSCREEN = 3143,
}
