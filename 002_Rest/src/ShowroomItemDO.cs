/// <summary>
/// Holds a showroom item's id; setting it raises Change.
/// </summary>
public class ShowroomItemDO : DomainObject
{
    private string _Id;

    public ShowroomItemDO() {}

    public string Id
    {
        get { return _Id; }
        set { _Id = value; Change(); }
    }
}
