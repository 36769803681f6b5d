using System;
using System.Collections.Generic;

/// <summary>
/// Domain object of gear's prototype, be it broken down or not. 
/// Generic name based on the face the difference is not really relevant for 
/// the client.
/// </summary>
public class GearDefinitionDO : DomainObject
{
    public enum CategoryType
    {
        CATEGORY_TYPE_FACTION       = 0,
        CATEGORY_TYPE_GROUP         = 1,
        CATEGORY_TYPE_TAG           = 2,
        CATEGORY_TYPE_RARITY        = 3,
        CATEGORY_TYPE_SPECIALTY     = 4,
        CATEGORY_TYPE_INITIATIVE    = 5,
        CATEGORY_TYPE_UNKNOWN       = 6
    }

    /// <summary>
    /// A single category with a value, and the localization key derived from the two of them.
    /// </summary>
    public class CategoryFilter
    {
        private CategoryType m_type;
        private string m_value;
        private string m_locKey;

        public CategoryFilter()
        {
        }

        public CategoryType Type
        {
            get { return m_type; }
            // Clearing the cached key makes LocalizationKey recompute it after Type or Value
            // changes.
            set { m_type = value; m_locKey = string.Empty; }         
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value; m_locKey = string.Empty; }
        }

        public string LocalizationKey
        {
            get
            {
                //keep the computed key in local cache
                if( string.IsNullOrEmpty(m_locKey) )
                {
                    switch (m_type)
                    {
                        case CategoryType.CATEGORY_TYPE_FACTION:
                            {
                                m_locKey = "GALLERY_" + m_value + "_TITLE";
                                break;
                            }
                        case CategoryType.CATEGORY_TYPE_GROUP:
                            {
                                m_locKey = "GALLERY_" + m_value + "_TITLE";
                                break;
                            }
                        case CategoryType.CATEGORY_TYPE_TAG:
                            {
                                m_locKey = "TAG_" + m_value + "_DESC";
                                break;
                            }
                        case CategoryType.CATEGORY_TYPE_RARITY:
                            {
                                // Value must be an integer string, otherwise int.Parse throws. A
                                // number outside 1 to 6 leaves the key as just the "RARITY_"
                                // prefix.
                                m_locKey = "RARITY_";

                                switch (int.Parse(m_value))
                                {
                                    case 1: m_locKey += "COMMON"; break;
                                    case 2: m_locKey += "UNCOMMON"; break;
                                    case 3: m_locKey += "RARE"; break;
                                    case 4: m_locKey += "EPIC"; break;
                                    case 5: m_locKey += "LEGENDARY"; break;
                                    case 6: m_locKey += "MYTHIC"; break;
                                }

                                break;
                            }
                        case CategoryType.CATEGORY_TYPE_SPECIALTY:
                            {
                                m_locKey = "GALLERY_" + m_value + "_TITLE";
                                break;
                            }
                        case CategoryType.CATEGORY_TYPE_INITIATIVE:
                            {
                                m_locKey = "INITIATIVE_" + m_value + "_DESC";
                                break;
                            }
                        case CategoryType.CATEGORY_TYPE_UNKNOWN:
                            {
                                m_locKey = string.Empty;
                                break;
                            }
                    }

                    // The whole key is upper-cased, so a mixed-case Value such as "fire" with the
                    // TAG type gives "TAG_FIRE_DESC". A null Value concatenates as an empty
                    // string.
                    m_locKey = m_locKey.ToUpper();
                }

                return m_locKey;
            }
        }
    }

    private string m_id;
    private string m_icon;
    private RarityEnum m_rarity;
    private string m_title;         //source data
    private string m_description;   //source data
    private List<string> m_runeKeys;

    //filtering data
    private string m_runeOverride;
    private string m_categoryOverride;
    private List<CategoryFilter> m_categories;
    private bool m_categories_semantic_and;
        

    /// <summary>
    /// Default constructor
    /// </summary>
    public GearDefinitionDO() : base()
    {
    }

    /// <summary>
    /// Matches names ignoring case. Null, empty or unknown text all map to CATEGORY_TYPE_UNKNOWN
    /// instead of throwing.
    /// </summary>
    public static CategoryType ParseEnum( string val )
    {
        CategoryType enumVal;

        try
        {
            enumVal = (CategoryType)Enum.Parse(typeof(CategoryType), val, true);
        }
        catch (Exception )
        {
            enumVal = CategoryType.CATEGORY_TYPE_UNKNOWN;
        }

        return enumVal;
    }

    /// <summary>
    /// Database ID of this gear definition
    /// </summary>
    public string Id
    {
        get { return m_id; }
        set { m_id = value; Change(); }
    }

    /// <summary>
    /// Asset reference to the image of this gear
    /// </summary>
    public string Icon
    {
        get { return m_icon; }
        set { m_icon = value; Change(); }
    }

    /// <summary>
    /// Rarity of the item
    /// </summary>
    public RarityEnum Rarity
    {
        get { return m_rarity; }
        set { m_rarity = value; Change(); }
    }

    /// <summary>
    /// Title (name) of this gear. Only used if this definition is not broken down into runes
    /// </summary>
    public string Title
    {
        get { return m_title; }
        set { m_title = value; Change(); }
    }

    /// <summary>
    /// description of this gear. Only used if this definition is not broken down into runes
    /// </summary>
    public string Description
    {
        get { return m_description; }
        set { m_description = value; Change(); }
    }

    /// <summary>
    /// an override of the icon to use for all matching runes when generating the gear filters
    /// </summary>
    public string RuneOverride
    {
        get { return m_runeOverride; }
        // This setter does not call Change, unlike the other setters, so listeners are not told
        // when this value changes.
        set { m_runeOverride = value; }
    }

    /// <summary>
    /// A list of localization keys that define the runes that are contained in this 
    /// gear. A definition can be both gear and runes, and in that case this will be at least a count
    /// of one. 
    /// </summary>
    public List<string> RuneKeys
    {
        get { return m_runeKeys; }
        set { m_runeKeys = value; Change(); }
    }

    /// <summary>
    /// an override of the category used when generating the gallery filters (in the mead hall)
    /// </summary>
    public string CategoryOverride
    {
        get { return m_categoryOverride; }
        set { m_categoryOverride = value; Change(); }
    }

    /// <summary>
    /// list of all categories the gear this defintion is applied to, is included in
    /// </summary>
    public List<CategoryFilter> Categories
    {
        get { return m_categories; }
        set { m_categories = value; Change(); }
    }

    public bool CategoriesSemanticAnd
    {
        get { return m_categories_semantic_and; }
        set { m_categories_semantic_and = value; Change(); }
    }
}
