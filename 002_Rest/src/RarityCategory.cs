/// <summary>
/// Frame image names per rarity, numbered Common 1 to Legendary 5 to match RarityEnum's values;
/// Undefined is 0.
/// </summary>
public enum RarityFrameEnum 
{
    Undefined = 0,
    Bg_FrameCommon=1,
    Bg_FrameUncommon=2,
    Bg_FrameRare=3,
    Bg_FrameEpic=4,
    Bg_FrameLegendary=5,
}

public enum RarityDataBarFrameEnum
{
    Undefined=0,
    Bg_FrameExtCommon=1,
    Bg_FrameExtUncommon=2,
    Bg_FrameExtRare=3,
    Bg_FrameExtEpic=4,
    Bg_FrameExtLegendary=5,
}
