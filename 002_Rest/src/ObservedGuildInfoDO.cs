/*
 * Plain holder for another player's guild name, icon and event rank, filled from a proto by
 * CreateFromProto. Unlike the other domain objects shown, its setters do not call Change(), so
 * assigning a field raises no change notification.
 */
using Protos;

public class ObservedGuildInfoDO : DomainObject
{
    private string _GuildName;
    private int _GuildIcon;
    private int _GuildEventRank;

    public ObservedGuildInfoDO()
	{}

    public string GuildName
    {
        get { return _GuildName; }
        set
        {
            _GuildName = value;
        }
    }

    public int GuildIcon
    {
        get { return _GuildIcon; }
        set
        {
            _GuildIcon = value;
        }
    }

    public int GuildEventRank
    {
        get { return _GuildEventRank; }
        set
        {
            _GuildEventRank = value;
        }
    }

    public static ObservedGuildInfoDO CreateFromProto(Protos.ObservedGuildInfo proto)
    {
        ObservedGuildInfoDO info = new ObservedGuildInfoDO()
        {
            GuildName = proto.GuildName,
            GuildIcon = proto.GuildIcon,
            GuildEventRank = proto.GuildEventRank
        };
        return info;
    }
}
