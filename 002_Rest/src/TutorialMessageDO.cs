/// <summary>
/// Data holder for one tutorial message made of five strings: id, title, message, sub-message and
/// icon. Each setter stores its value and then calls the inherited Change(), and each field stays
/// null until it is set.
/// </summary>
public class TutorialMessageDO : DomainObject
{
	private string _Id;
	private string _Title;
	private string _Message;
	private string _SubMessage;
	private string _Icon;

	public TutorialMessageDO(){
	}

	public string Id
	{
		get
		{
			return _Id;
		}
		
		set
		{
			_Id = value;
			Change();
		}
	}

	public string Title
	{
		get
		{
			return _Title;
		}
		set
		{
			_Title = value;
			Change();
		}
	}
	
	public string Message
	{
		get
		{
			return _Message;
		}
		set
		{
			_Message = value;
			Change();
		}
	}
	
	public string SubMessage
	{
		get
		{
			return _SubMessage;
		}
		set
		{
			_SubMessage = value;
			Change();
		}
	}
	
	public string Icon
	{
		get
		{
			return _Icon;
		}
		set
		{
			_Icon = value;
			Change();
		}
	}

}
