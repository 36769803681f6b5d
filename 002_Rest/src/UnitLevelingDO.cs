/*
 * Pairs a string id with two UnitLevelingStatsDO snapshots, pre and post; each setter stores its
 * value and calls the inherited Change().
 */
using ProtoBuf;

public class UnitLevelingDO : DomainObject
{
    private string _id;
    public string id
    {
        get => _id;
        set
        {
            _id = value;
            Change();
        }
    }

    private UnitLevelingStatsDO _pre;
    public UnitLevelingStatsDO pre
    {
        get => _pre;
        set
        {
            _pre = value;
            Change();
        }
    }

    private UnitLevelingStatsDO _post;
    public UnitLevelingStatsDO post
    {
        get => _post;
        set
        {
            _post = value;
            Change();
        }
    }
}
