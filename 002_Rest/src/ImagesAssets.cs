/// <summary>
/// Zero-based icon indices for four promotion levels; the increase set reuses the Ico_Promote1 name
/// for its first entry.
/// </summary>
public enum PromoteIconEnum
{
    Ico_Promote1 = 0,
    Ico_Promote2 = 1,
    Ico_Promote3 = 2,
    Ico_Promote4 = 3,
}

public enum PromoteIncreaseIconEnum
{
    Ico_Promote1 = 0,
    Ico_PromoteIncrease2 = 1,
    Ico_PromoteIncrease3 = 2,
    Ico_PromoteIncrease4 = 3,
}
