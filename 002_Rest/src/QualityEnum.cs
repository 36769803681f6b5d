/// <summary>
/// Quality levels from Low to Ultra, with Default at 0 below them.
/// </summary>
public enum QualityEnum
{
    Default = 0,
    Low = 1,
    Medium = 2,
    High = 3,
    Ultra = 4
}
