/*
 * Places list-item GameObjects under an iGUI container and keeps them ordered by a numeric "N-"
 * prefix on each object's name. Each item is either freshly instantiated from a prefab or passed
 * in. PushListItem and PushListItemWithAllocatedElement both go through PushListItemSilent, which
 * parents the object, checks for the requested Elements component and assigns or shifts prefixes.
 * Only PushListItem refreshes the container afterwards. RefreshRectAfterOneFrame defers that
 * refresh by one frame, and GetSortPrefix reads a prefix back. When _profileTracking is set, each
 * step is bracketed by Profile start and end calls.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections;
using iGUI;

public static class SmartObjectUtil
{

	/// <summary>
	/// Negative so they cannot clash with a real insertion position, which starts at 1.
	/// </summary>
	public const int INSERT_AT_HEAD = (-1);
	public const int INSERT_AT_TAIL = (-2);

	/// <summary>
	/// Matches the whole run of leading digit-and-dash groups, so "4-Row" yields "4-", and Replace
	/// strips or rewrites that entire run.
	/// </summary>
	public static Regex _prefixRegex = new Regex("^(\\d+-)+");
	public static bool _profileTracking = false;

	/// <summary>
	/// Instantiate & add a list item to container element.  Return components from prefab.
	/// </summary>
	/// <param name="containerElement">Container iGUI element.</param>
	/// <param name="listItemPrefab">List item prefab.</param>
	/// <param name="refresh">refreshes container element by default.  Set to false you want pass in multiple objects first.</param>
	public static TElements PushListItem<TElements>(iGUI.iGUIElement containerElement, UnityEngine.Object listItemPrefab, bool refresh=true) where TElements : Elements
	{
		TElements instancedObject = PushListItemSilent<TElements>(containerElement, listItemPrefab);

		if(refresh)
		{
			if(_profileTracking)
				Profile.StartProfile("SmartObjectUtil::PushListItem refreshRect");
			containerElement.refreshRect();
			if(_profileTracking)
				Profile.EndProfile("SmartObjectUtil::PushListItem refreshRect");
		}

		return instancedObject;
	}

	public static TElements PushListItemWithAllocatedElement<TElements>(this iGUI.iGUIElement containerElement, UnityEngine.GameObject instancedObject=null, int insertIdx = INSERT_AT_TAIL) where TElements : Elements
	{
		return PushListItemSilent<TElements>(containerElement, null, instancedObject, insertIdx);
	}

	/// <summary>
	/// Instantiate & add a list item to container element silently (without refreshing container element)
	/// </summary>
	/// <param name="containerElement">Container iGUI element.</param>
	/// <param name="listItemPrefab">List item prefab.</param>
	/// <param name="instancedObject">Use an already instanced object</param>
	/// <param name="insertIdx">Insert at this index.  INSERT_AT_HEAD = can be placed at the beginning, no numeric prefix just ascending sort based on name</param>
	public static TElements PushListItemSilent<TElements>(iGUI.iGUIElement containerElement, UnityEngine.Object listItemPrefab, UnityEngine.GameObject instancedObject=null, int insertIdx = INSERT_AT_TAIL) where TElements : Elements
	{
		if(_profileTracking)
			Profile.StartProfile("SmartObjectUtil::PushListItemSilent Instantiate");
		UnityEngine.GameObject cInstance = instancedObject != null ? instancedObject : (UnityEngine.GameObject)UnityEngine.Object.Instantiate(listItemPrefab);
		if(_profileTracking)
			Profile.EndProfile("SmartObjectUtil::PushListItemSilent Instantiate");
		
		if(_profileTracking)
			Profile.StartProfile("SmartObjectUtil::PushListItemSilent UpdateFontsInElement");
		LocalizationManager.UpdateFontsInElement(cInstance.GetComponent<iGUI.iGUIElement>());
		if(_profileTracking)
			Profile.EndProfile("SmartObjectUtil::PushListItemSilent UpdateFontsInElement");
		
		if(_profileTracking)
			Profile.StartProfile("SmartObjectUtil::PushListItemSilent Other");
		if(containerElement != null)
			cInstance.transform.parent = containerElement.gameObject.transform;
		
		TElements cRet = cInstance.GetComponent<TElements>();
		
		// Without the requested component the object is destroyed, including a passed-in one, and
		// null is returned.
		if(cRet == null)
		{
			UnityEngine.Object.Destroy(cInstance);
			Log.Warning("Inserted SmartObject into iGUI container, but it did not have an Elements file of type " + typeof(TElements));
			if(_profileTracking)
				Profile.EndProfile("SmartObjectUtil::PushListItemSilent Other");
			return null;
		}

		if (instancedObject != null) {
			// A reused object may still carry an old prefix, so it is stripped to keep the new one
			// from stacking on top.
			cInstance.name = _prefixRegex.Replace(cInstance.name, string.Empty);
		}

		if (insertIdx == INSERT_AT_TAIL) {
			if(cInstance.transform.parent != null)
				cInstance.name = cInstance.transform.parent.childCount.ToString() + "-" + cInstance.name;
		} else {
			if (insertIdx == INSERT_AT_HEAD) {
				insertIdx = 1;
			}

			// Every sibling at or after the insertion point moves up by one, so inserting at 2
			// among prefixes 1, 2, 3 renames them 1, 3, 4 before the new item takes "2-". This
			// branch reads containerElement.allItems, so it needs a non-null container.
			foreach (iGUIElement element in containerElement.allItems) {
				if (element == instancedObject) continue;

				string prefix = _prefixRegex.Match(element.name).Value.TrimEnd(new char[]{'-'});
				// Unprefixed siblings keep their names and are left out of the renumbering.
				if (string.IsNullOrEmpty(prefix)) continue;

				try {
					int index = int.Parse(prefix);
					if (index >= insertIdx) {
						++index;
						element.name = _prefixRegex.Replace(element.name, index.ToString() + "-");
					}
				}
				catch (System.Exception ex) {
					Log.Exception(ex);
				}
			}

			cInstance.name = insertIdx.ToString() + "-" + cInstance.name;
		}
		if(_profileTracking)
			Profile.EndProfile("SmartObjectUtil::PushListItemSilent Other");
		return cRet;
	}

	public static void RefreshRectAfterOneFrame(iGUI.iGUIElement containerElement)
	{
		Injector.Instance.Get<CoroutineCreator>().StartCoroutine(DelayedRefreshRect(containerElement));
	}

	/// <summary>
	/// Yields once so refreshRect runs on the next frame. The coroutine is started on the injected
	/// CoroutineCreator because this static class has no MonoBehaviour of its own.
	/// </summary>
	private static IEnumerator DelayedRefreshRect(iGUIElement containerElement)
	{
		yield return null;
		containerElement.refreshRect();
	}

	public static int GetSortPrefix(UnityEngine.GameObject instancedObject)
	{
		int prefix = 0;

		string sourceName = (instancedObject != null) ? instancedObject.name : string.Empty;
		// A null object is treated as an empty name, and a name with no parseable prefix gives
		// int.MaxValue, so such objects sort after all prefixed ones.
		if (!int.TryParse (_prefixRegex.Match (sourceName).Value.TrimEnd (new char[]{ '-' }), out prefix)) {
			Log.Warning ("No sorting prefix assigned to an object to be parsed. {name=" + sourceName + "}");
			prefix = int.MaxValue;
		}

		return prefix;
	}
}
