/*
 * Loads a unit's two optional parts, a base and a faction icon, as prefabs fetched asynchronously
 * from ResourceCache under "prefab." plus a name. Setters store a name, clear that part's
 * initialized flag and call RequestResources, which Start also calls. Each load callback releases
 * an older, different handle, places the object and then runs its one-shot callback. Because the
 * icon sits on a marker inside the base, whichever part arrives second completes the placement.
 * CleanResources releases both handles and forgets names and callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UnitCharacterBase : MonoBehaviour {
	[HideInInspector]
	private ResourceHandle _unitBaseResourceHandle;
	public GameObject UnitBase{
		get {
			// Null until a load callback has stored a handle, and again after CleanResources, so
			// callers must expect null while a load is pending.
			if( _unitBaseResourceHandle == null ){ return null; }
			return _unitBaseResourceHandle.Get() as GameObject;
		}
	}
	
	[HideInInspector]
	private ResourceHandle _unitFactionIconResourceHandle;
	public GameObject UnitFactionIcon{
		get {
			if( _unitFactionIconResourceHandle == null ){ return null; }
			return _unitFactionIconResourceHandle.Get() as GameObject;
		}
	}
	
	[HideInInspector]
	private string _unitBasePrefabName;
	private string _unitFactionPrefabName;
	public GameObject UnitBaseLocationMarker;
	
	private CharacterBaseData _charBaseData;
	/// <summary>
	/// Set by OrientBaseToZAxis when a named part is not loaded yet. Update retries once UnitBase
	/// exists, and the retry sets the flag again if the icon is still missing.
	/// </summary>
	private bool _orientAfterPartsLoad = false;
	private bool _initializedBase = false;
	private bool _initializedFaction = false;
	private Action _baseLoadedCallback = null;
	private Action _factionLoadedCallback = null;
		
	private void Start () {
		if(UnitBaseLocationMarker == null) {
			Debug.LogError("No base location marker was specified for unit " + gameObject.name);
		}
		RequestResources();
	}

	public string GetFactionPrefabName()
	{
		return _unitFactionPrefabName;
	}

	/// <summary>
	/// The new name is only requested. The old icon handle stays until the new load's callback
	/// releases it, and a callback still waiting from an earlier call is replaced, not run.
	/// </summary>
	public void SetFactionPrefabName(string name, Action factionLoadedCallback = null)
	{
		_unitFactionPrefabName = name;
		_initializedFaction = false;
		_factionLoadedCallback = factionLoadedCallback;
		RequestResources();
	}
	
	public void SetUnitBasePrefabName(string name, Action baseLoadedCallback = null)
	{
		_unitBasePrefabName = name;
		_initializedBase = false;
		_baseLoadedCallback = baseLoadedCallback;
		RequestResources();
	}
	
	private void Update () {
		if(_orientAfterPartsLoad && UnitBase != null)
		{
			_orientAfterPartsLoad = false;
			OrientBaseToZAxis();
		}
	}
	
	public void OrientFigureToCamera(Camera camera = null) {
		if(UnitBase != null)
		{
			Vector3 cameraPos = Camera.main.transform.position;
			if(camera != null)
			{
				cameraPos = camera.transform.position;
			}
			// Levelling the target with the unit keeps LookAt to a turn about the vertical axis.
			cameraPos.y = gameObject.transform.position.y;
			gameObject.transform.LookAt(cameraPos);
		}
	}
	
	public void OrientBaseToTarget(Vector3 lookTarget)
	{
		if(UnitBase != null)
		{
			lookTarget.y = UnitBase.transform.position.y;
			UnitBase.transform.LookAt(lookTarget, Vector3.up);
		}
	}

	public void OrientBaseToCamera(Camera camera = null) {
		Vector3 lookTarget;
		if(camera == null)
		{
			lookTarget = Camera.main.transform.position;
		}
		else {
			lookTarget = camera.transform.position;
		}
		OrientBaseToTarget(lookTarget);
	}
	
	public void OrientBaseToZAxis() {
		if(UnitBase != null)
		{
			// LookRotation(up, forward) points the base's forward axis at world up, laying it
			// flat. The icon below gets LookRotation(forward, up), which is the identity rotation.
			UnitBase.transform.rotation = Quaternion.LookRotation(Vector3.up, Vector3.forward);
		} else if(!String.IsNullOrEmpty(_unitBasePrefabName)){
			_orientAfterPartsLoad = true;
		}
		if(UnitFactionIcon != null)
		{
			UnitFactionIcon.transform.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);
		} else if(!String.IsNullOrEmpty(_unitFactionPrefabName)) {
			_orientAfterPartsLoad = true;
		}
	}
	
	
	public void OrientBaseForward() {
		if(UnitBase != null)
		{
			UnitBase.transform.localRotation = Quaternion.LookRotation(Vector3.up, Vector3.forward);
		}
		if(UnitFactionIcon != null)
		{
			UnitFactionIcon.transform.localRotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);
		}
	}
	
	/// <summary>
	/// Clearing the names means later RequestResources calls request nothing until a setter
	/// supplies a name. Clearing the callbacks stops a load still in flight from running the
	/// caller's callback.
	/// </summary>
	public void CleanResources() {
		if(_unitBaseResourceHandle != null)
		{
			_unitBaseResourceHandle.Release();
			_unitBaseResourceHandle = null;
			_charBaseData = null;
			_initializedBase = false;
		}
		if(_unitFactionIconResourceHandle != null)
		{
			_unitFactionIconResourceHandle.Release();
			_unitFactionIconResourceHandle = null;
			_initializedFaction = false;
		}
		_unitBasePrefabName = null;
		_unitFactionPrefabName = null;
		_baseLoadedCallback = null;
		_factionLoadedCallback = null;
	}
	
	public void RequestResources() {
		if(!_initializedBase && !String.IsNullOrEmpty(_unitBasePrefabName))
		{
			// Marked before the asynchronous request so repeated calls while loading issue no
			// duplicates. It also stays set when the marker is missing or the load fails, so
			// neither is retried until the name is set again.
			_initializedBase = true;
			if(UnitBaseLocationMarker == null)
			{
				Debug.LogError("A base name was specified but no location marker was set. " + gameObject.name);
			}
			else
			{
				string id = "prefab."+_unitBasePrefabName;
				ResourceCache.Instance.GetResource(id, delegate(ResourceHandle handle, List<object> extraPayload) {
					// The cache may return the same handle for the same id, so only a different,
					// older handle is released.
					if(_unitBaseResourceHandle != null && _unitBaseResourceHandle != handle)
					{
						_unitBaseResourceHandle.Release();
					}
					_unitBaseResourceHandle = handle;
					_charBaseData = UnitBase.GetComponent<CharacterBaseData>();
					UnitBase.transform.parent = UnitBaseLocationMarker.transform;
					UnitBase.transform.localPosition = Vector3.zero;
					UnitBase.transform.localScale = Vector3.one;
					// Called from both load callbacks because either part may arrive first. It
					// does nothing until the base, the icon and _charBaseData all exist.
					LocateFactionIcon();
					OrientBaseForward();
					if(_baseLoadedCallback != null)
					{
						_baseLoadedCallback();
						_baseLoadedCallback = null;
					}
				},null,delegate(ResourceError error, List<object> extraPayload) {
					Debug.LogError("Error loading base handle from resource cache: " + error);
				});
			}
		}
		// With no faction name the part counts as done, so no request is made for a bare "prefab."
		// id.
		if(String.IsNullOrEmpty(_unitFactionPrefabName))
		{
			_initializedFaction = true;	
		}
		if(!_initializedFaction)
		{
			_initializedFaction = true;
			string id = "prefab."+_unitFactionPrefabName;
			ResourceCache.Instance.GetResource(id, delegate(ResourceHandle handle, List<object> extraPayload) {
				if(_unitFactionIconResourceHandle != null && _unitFactionIconResourceHandle != handle)
				{
					_unitFactionIconResourceHandle.Release();
				}
				_unitFactionIconResourceHandle = handle;
				LocateFactionIcon();
				OrientBaseForward();
				if(_factionLoadedCallback != null)
				{
					_factionLoadedCallback();
					_factionLoadedCallback = null;
				}
			},null,delegate(ResourceError error, List<object> extraPayload) {
				Debug.LogError("Error loading faction icon handle from resource cache: " + error);
			});
		}
	}
	
	public void LocateFactionIcon() {
		if(UnitFactionIcon != null && UnitBase != null && _charBaseData != null)
		{
			GameObject locationMarker = _charBaseData.UnitFactionIconLocationMarker;
			if(locationMarker != null) {
				UnitFactionIcon.transform.parent = locationMarker.transform;
				UnitFactionIcon.transform.localPosition = Vector3.zero;
				UnitFactionIcon.transform.localScale = Vector3.one * 0.95f;
			}
		}
	}
}
