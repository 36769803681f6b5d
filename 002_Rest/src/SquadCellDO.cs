/// <summary>
/// A squad grid cell holding a unit UUID and x and y coordinates; each setter raises Change.
/// </summary>
public class SquadCellDO : DomainObject
{
    private string _UUID;
    private int _x;
    private int _y;

    public SquadCellDO() {}

    public string UUID
    {
        get { return _UUID; }
        set { _UUID = value; Change(); }
    }

    public int x
    {
        get { return _x; }
        set { _x = value; Change(); }
    }

    public int y
    {
        get { return _y; }
        set { _y = value; Change(); }
    }
}
