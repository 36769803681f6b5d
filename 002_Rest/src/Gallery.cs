/// <summary>
/// Two enums: the grouping categories and the filters a gallery view can switch between.
/// </summary>
public enum GalleryCategory
{
    GROUP,
    RARITY,
    FACTION,
    SPECIALTY,
    ALL
}

public enum GalleryFilter
{
    Owned,
    Fought,
    Defeated,
    None
}
