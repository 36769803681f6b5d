using System;

/// <summary>
/// Domain Object for Gear Guarantee
/// </summary>
/// <description>
/// Provides meaning to data fetched from server
/// </description>
public class GuaranteeDO : DomainObject
{
	/// <summary>
	/// Unlike most domain objects here, these setters report every change, including setting the
	/// same value again.
	/// </summary>
	private string _IconKey;
	private string _IconDescriptionKey;
	/// <summary>
	/// Default constructor
	/// </summary>
	public GuaranteeDO() : base()
	{
	}
	
	public string IconKey
	{
		get { return _IconKey; }
		set
		{
			_IconKey = value;
			Change();			
		}
	}
	
	public string IconDescriptionKey
	{
		get { return _IconDescriptionKey; }
		set
		{
			_IconDescriptionKey = value;
			Change();			
		}
	}
}
