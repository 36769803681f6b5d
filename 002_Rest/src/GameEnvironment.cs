/// <summary>
/// Deployment environments with fixed integer values: UNKNOWN is -1, WILDCARD is 0, named
/// environments run from 1 to 19, and LOCAL is set apart at 999.
/// </summary>
public enum GameEnvironment
{
    UNKNOWN = -1,

    WILDCARD = 0,
    PROD = 1,
    STAGE = 2,
    STAGE2 = 3,
    CI = 4,
    CIML = 5,
    QADL = 6,
    QA2 = 7,
    QAML = 8,
    CONTENT1 = 9,
    CONTENT2 = 10,
    STAGE3 = 11,
    DAMTEST = 12,
    MOOSE = 13,
    PENGUIN = 14,
    WALRUS = 15,
    YETI = 16,
    CIPrev = 17,
    QAPrev = 18,
    STAGEPrev = 19,

    LOCAL = 999
}
