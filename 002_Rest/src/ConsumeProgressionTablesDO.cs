/// <summary>
/// The consume progression tables of the game data; each unit definition holds its own table.
/// </summary>
public class ConsumeProgressionTablesDO : DomainObject
{
}
