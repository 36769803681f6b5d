/// <summary>
/// One band of a King of the Hill event's attack rule. A player placed from StartInclusive to
/// EndInclusive (0: no upper bound) may attack AbsoluteRange places up when that is above 0, else
/// RelativeRange percent of the places above them.
/// </summary>
public class AttackRangeDO : DomainObject
{
	public int StartInclusive { get; set; }
	public int EndInclusive { get; set; }
	public int RelativeRange { get; set; }
	public int AbsoluteRange { get; set; }
}
