/*
 * Build platforms with explicit values that do not follow declaration order; UNKNOWN is -1,
 * WILDCARD 0 and EDITOR 999.
 */
#region using
#endregion // using

public enum Platform
{
    UNKNOWN = -1,
    WILDCARD = 0,

    iOS = 9,
    Android = 13,

    EDITOR = 999,
	WebPlayer = 6,
	WebPlayerStreamed = 7,
	NaCl = 16,
	FlashPlayer = 18,
	Wii = 8,
	PS3 = 10,
	XBOX360 = 11,
	StandaloneOSXUniversal = 2,
	StandaloneOSXIntel = 4,
	StandaloneOSXIntel64 = 27,
	StandaloneWindows = 5,
	StandaloneWindows64 = 19,
	StandaloneGLESEmu = 14,
	StandaloneLinux = 17,
	StandaloneLinux64 = 24,
	StandaloneLinuxUniversal = 25,
	MetroPlayer = 21,
	WP8Player = 26,
	BB10 = 28,
}
