/// <summary>
/// Texture format codes: UNKNOWN -1, WILDCARD 0, then formats 1 through 6.
/// </summary>
public enum TexFormat
{
    UNKNOWN = -1,
    WILDCARD = 00,
    Generic = 01,
    DXT = 02,
    PVRTC = 03,
    ATC = 04,
    ETC = 05,
    ETC2 = 06,
}
