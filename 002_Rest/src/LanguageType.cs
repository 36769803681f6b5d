/// <summary>
/// Supported languages as language and region codes, numbered by position from ENG_US at 0.
/// </summary>
public enum LanguageType
{
    ENG_US,
    FRE_FR,
    ITA_IT,
    GER_DE,
    SPA_XM,
    POR_BR,
    JPN_JP,
    CHS_CN,
    KOR_KR,
    RUS_RU,
    DUT_NL,
    CHT_CN
}
