/*
 * Collects key/value pairs in a Hashtable for a pack-opening transition; Add overwrites an
 * existing key, and AddRange feeds each entry through Add, so Change() fires once per entry and a
 * null table is ignored.
 */
using System.Collections;

public class PackOpenTransitionInfoDO : DomainObject
{
	Hashtable _transitionInfo = new Hashtable();

	public PackOpenTransitionInfoDO() {}

	public Hashtable TransitionInfo
	{
		get { return _transitionInfo; }
		protected set
		{
			_transitionInfo = value;
			Change();
		}
	}

	public void Clear()
	{
		_transitionInfo = new Hashtable();
		Change();
	}

	public void Add(object key, object value)
	{
		if (_transitionInfo.ContainsKey(key))
		{
			_transitionInfo[key] = value;
		}
		else
		{
			_transitionInfo.Add(key, value);
		}
		Change();
	}

	public void AddRange(Hashtable transitionInfo)
	{
		if (transitionInfo != null)
		{
			foreach (DictionaryEntry de in transitionInfo)
			{
				Add(de.Key, de.Value);
			}
		}
	}
}
