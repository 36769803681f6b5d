/*
 * Holds the tutorial message list and finds a message by id.
 */
using System;
using System.Collections.Generic;

public class TutorialMessagesDO : DomainObject
{
	private List<TutorialMessageDO> _TutorialMessages = new List<TutorialMessageDO>();

	public TutorialMessagesDO(){
	}

	public List<TutorialMessageDO> TutorialMessages
	{
		get
		{
			return _TutorialMessages;
		}
		set
		{
			_TutorialMessages = value;
			Change();
		}
	}

	public TutorialMessageDO GetTutorialMessage(string id)
	{
		// Returns the first message whose Id equals id, or null if none matches.
		return TutorialMessages.Find(x => x.Id.Equals(id));
	}
}
