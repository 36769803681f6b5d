/*
 * Loads a shared prefab by name through ResourceCache while the game is running and pulls its
 * UnitSharedContainer component. It then hands that component once to a callback set beforehand.
 * GetContainer returns null until a load succeeds, and also after a failed load. In edit mode
 * Start only checks DebugPath and loads nothing. The resource handle is kept so that OnDestroy can
 * release it during play.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is a context sharing mechanism for Unit Prefabs. The UnitSharedContainer is used to provide
/// data to children objects such as backpacks, headgear, weapons.
/// Think of this as an optimization
/// </summary>
[ExecuteInEditMode]
public class UnitSharedController : MonoBehaviour
{
  public string SharedContainerName;
  
  public string DebugPath;
  
  private ResourceHandle            _containerHandle;
  private UnitSharedContainer       _sharedContainer;
  private System.Action<UnitSharedContainer> containerLoadedCallback;
  
  public void SetContainerLoadedCallback(System.Action<UnitSharedContainer> callback)
  {
    // Set this before the load finishes. The callback fires at most once and is cleared
    // afterwards, so a later call to this method is never invoked for the same load.
    this.containerLoadedCallback = callback;
  }
  
  public UnitSharedContainer GetContainer()
  {
    return _sharedContainer;
  }
  
  void Start () 
  {
    // In Editor load direct
    if (!Application.isPlaying)
    {
      LoadInEditorMode();
    }
    else
    {
      Initialize();
    }   
  }
  
  public void Initialize()
  {
    // An empty or null name logs and returns, so GetContainer stays null and the callback never
    // fires.
    if (this.SharedContainerName == null || this.SharedContainerName.Length == 0)
    {
      Debug.Log("[UnitSharedController] Bad SharedContainer Name: " + gameObject.name);
      return;
    }
    
    ResourceCache.Instance.GetResource(this.SharedContainerName, SharedContainerLoaded, null, null, null, true);
  }
  
  private void SharedContainerLoaded(ResourceHandle resHandle, List<object> extraPayload)
  {
    // The handle is stored before the null checks, so OnDestroy still releases it when the prefab
    // or its component is missing.
    this._containerHandle  = resHandle;
    GameObject containerGo = this._containerHandle.Get() as GameObject;
    
    if (containerGo == null)
    {
      Debug.Log("[UnitSharedController] Unable to load Unit Shared prefab: " + gameObject.name);
      return;
    } 
    
    this._sharedContainer  = containerGo.GetComponent<UnitSharedContainer>();
    
    if (this._sharedContainer == null)
    {
      Debug.Log("[UnitSharedController] Unable to load Unit Shared Container on: " + containerGo.name);
      return;
    }
    
    if (this.containerLoadedCallback != null)
    {
      this.containerLoadedCallback(_sharedContainer);
      this.containerLoadedCallback = null;
    }
  }
  
  void OnDestroy()
  {
    if (Application.isPlaying && _containerHandle != null)
    {
      _containerHandle.Release();
    }
  }

  private void LoadInEditorMode()
  {
    if (DebugPath == null || DebugPath.Length == 0)
    {
      return;
    }
  }

}
