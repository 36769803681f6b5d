/// <summary>
/// Interstitial link targets and parameter keys, each with UNKNOWN at -1 and real entries numbered
/// from 0.
/// </summary>
public enum InterstitialLink
{
    UNKNOWN = -1,
    GEM_STORE = 0,
    UNIT_STORE = 1,
    MAIN_SCREEN = 2,
    PVE_MAP_SCREEN = 3,
    PVP_EVENT_SCREEN = 4,
    URL = 5,
    PVE_HUB = 6,
    NEXUS_EVENT = 7,
    RUNE_STORE = 8
}

public enum InterstitialParamKey
{
    UNKNOWN = -1,
    PVE_MAP_ID = 0,
    PVE_MAP_NODE_ID = 1,
    NEXUS_EVENT_ID = 2
}
