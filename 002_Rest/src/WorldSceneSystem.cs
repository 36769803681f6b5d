using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Contains a set of methods for loading and cleaning the in-game scene used for the game.
/// </summary>
public class WorldSceneSystem : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
    /// <summary>
    /// List of prefab resource names for the system elements prefab that needs to be loaded.
    /// </summary>
    private static readonly List<String> SYSTEM_PREFAB_NAMES = new List<String> {
            "prefab.audio_pool",
            "prefab.LevelUpData"
        };
    /// <summary>
    /// List of prefab resource names for the main environment prefab that needs to be loaded.
    /// </summary>
    private static readonly List<String> MAIN_ENVIRONMENT_PREFAB_NAMES = new List<String> {
            "prefab.TrainingAndPromotionsContainer",
            "prefab.ConsumeContainer",
            "prefab.BattleContainer",
            "prefab.StoreContainer",
            "prefab.MainMenuContainer",
            "prefab.PackOpening_pre"
        };
    /// <summary>
    /// List of VFX resource names for the five levels of character level up that needs to be loaded.
    /// </summary>
    private static readonly List<String> LEVEL_UP_VFX_PREFAB_NAMES = new List<String> {
            "vfx.fx_lvlup_t1",
            "vfx.fx_lvlup_t2",
            "vfx.fx_lvlup_t3",
            "vfx.fx_lvlup_t4",
            "vfx.fx_lvlup_t5",
            "vfx.fx_lvlup_t5" //the last level still has the same gold effect as T5
        };
    /// <summary>
    /// List of VFX resource names for basic and epic pack opening that needs to be loaded.
    /// </summary>
    private static readonly List<String> PACK_OPEN_VFX_PREFAB_NAMES = new List<String> {
            "vfx.fx_packopen",
            "vfx.fx_packopen_epic"
        };
    /// <summary>
    /// List of prefab names to exclude from being in the list of elements to be toggles during the battle
    /// </summary>
    private static readonly HashSet<String> EXCLUDE_PREFAB_NAMES = new HashSet<String> {
        "prefab.BattleContainer"
    };
    /// <summary>
    /// List of concatenated paths.
    /// </summary>
    private static readonly List<String> RESOURCES_TO_LOAD = new List<string>(SYSTEM_PREFAB_NAMES.Count + MAIN_ENVIRONMENT_PREFAB_NAMES.Count + LEVEL_UP_VFX_PREFAB_NAMES.Count + PACK_OPEN_VFX_PREFAB_NAMES.Count);
    [Inject]
    private ResourceCache _resourceCache;

    /// <summary>
    /// An instance of WorldSceneSystem.
    /// </summary>
    private static WorldSceneSystem _instance;
    private List<GameObject> _prefabGOs = new List<GameObject>();
    /// <summary>
    /// A list of GO containing level up prefabs.
    /// </summary>
    private List<GameObject> _levelUpEffectPrefabGOs = new List<GameObject>();
    /// <summary>
    /// A list of GO containing pack opening prefabs.
    /// </summary>
    private List<GameObject> _packOpenEffectPrefabsGOs = new List<GameObject>();
    private List<GameObject> _toggleableElements = new List<GameObject>();
    private ResourceHandle _currentScene;
    private CombatGridComponent _rosterGrid;
    private Action _completeCallback;
    private InstanceInitializedCallback _initializedCallback;

    /// <summary>
    /// Sets up the Resource paths to load in a single list
    /// </summary>
    static WorldSceneSystem()
    {
        //Concatenates all of the lists seperated into different groups this way, only a single call to each tracked list it needed.
        RESOURCES_TO_LOAD.AddRange(SYSTEM_PREFAB_NAMES);
        // The order matters only for the load request; the effect lists keep their own order and
        // the Play methods depend on that.
        RESOURCES_TO_LOAD.AddRange(MAIN_ENVIRONMENT_PREFAB_NAMES);
        RESOURCES_TO_LOAD.AddRange(LEVEL_UP_VFX_PREFAB_NAMES);
        RESOURCES_TO_LOAD.AddRange(PACK_OPEN_VFX_PREFAB_NAMES);
    }

    /// <summary>
    /// Singleton member. Initializes the singleton instance of `WorldSceneSystem` if it has not yet been initialized or returns the existing instance.
    /// </summary>
    public static WorldSceneSystem Instance
    {
        get
        {
            // The first read resolves and caches the instance through the injector; later reads
            // return the cached one until Reset clears it.
            return _instance ?? (_instance = Injector.Instance.Get<WorldSceneSystem>(null, null));
        }
    }

    /// <summary>
    /// The GameObject instance of the currently loaded scene.
    /// </summary>
    public GameObject CurrentScene
    {
        get
        {
            // Returns null both when no scene is loaded and when the handle's object is not a
            // GameObject.
            return _currentScene != null ? ((object)_currentScene.Get()) as GameObject : null;
        }
    }

    /// <summary>
    /// The Combat Grid for the current scene.
    /// </summary>
    public CombatGridComponent RosterGrid
    {
        get
        {
            return _rosterGrid;
        }
    }

    public void Initialize(InstanceInitializedCallback initializedCallback = null)
    {
        _initializedCallback = initializedCallback;
        // Each load failure is logged and the initialized callback is invoked once, so a caller
        // waiting on it is not left hanging.
        _resourceCache.GetResources(WorldSceneSystem.RESOURCES_TO_LOAD, ResourcesLoaded, null, (error, extraPayload) =>
			{
				this.LogError("Couldn't load world scene system resources: " + error);
				InvokeInitializedCallbackOnce();
			}, null, false, true);
    }

    public void Reset()
    {
        // Clearing the static instance makes the next Instance read ask the injector again rather
        // than returning this object.
        _instance = null;

        this.DestroyAll();
    }

    private void ResourcesLoaded(ResourceCollection resCollection, List<object> extraPayload)
    {
        this.Log("ResourcesLoaded() start");

        //System prefabs
        foreach (string resPath in SYSTEM_PREFAB_NAMES)
        {
            try
            {
                // Each resource is wrapped in its own try block, so a missing or failed resource
                // is logged and skipped without stopping the rest of the group.
                ResourceHandle resHandle = resCollection.GetFirst(resPath);
                GameObject resGO = ((object)resHandle.Get()) as GameObject;
                resGO.transform.parent = this.transform;
                // System prefabs are enabled through the handle, not added to any list, so
                // ClearEffects and SetWorldElementsActive never touch them.
                resHandle.Enable();
            }
            catch (Exception exc)
            {
                this.LogError("Exception loading resource '" + resPath + "': " + exc.ToString());
            }
        }
        // Instantiate prefabs coming from resources paths list
        foreach (string resPath in MAIN_ENVIRONMENT_PREFAB_NAMES)
        {
            try
            {
                ResourceHandle resHandle = resCollection.GetFirst(resPath);
                GameObject resGO = ((object)resHandle.Get()) as GameObject;
                resGO.transform.parent = this.transform;
                // Environment containers start active, while the effect prefabs below stay as
                // loaded until a Play method switches them on.
                resGO.SetActive(true);

                _prefabGOs.Add(resGO);

                // The battle container still goes into _prefabGOs for camera transitions and grid
                // lookup, but it stays active when world elements are switched off.
                if (!EXCLUDE_PREFAB_NAMES.Contains(resPath))
                {
                    _toggleableElements.Add(resGO);
                }
            }
            catch (Exception exc)
            {
                this.LogError("Exception loading resource '" + resPath + "': " + exc.ToString());
            }
        }

        foreach (string resPath in LEVEL_UP_VFX_PREFAB_NAMES)
        {
            try
            {
                ResourceHandle resHandle = resCollection.GetFirst(resPath);
                GameObject resGO = ((object)resHandle.Get()) as GameObject;
                resGO.transform.parent = this.transform;

                // Entries are appended only when loading succeeds, so one failed load shifts every
                // later level-up effect down by one index and shortens the list.
                _levelUpEffectPrefabGOs.Add(resGO);
            }
            catch (Exception exc)
            {
                this.LogError("Exception loading resource '" + resPath + "': " + exc.ToString());
            }
        }

        foreach (string resPath in PACK_OPEN_VFX_PREFAB_NAMES)
        {
            try
            {
                ResourceHandle resHandle = resCollection.GetFirst(resPath);
                GameObject resGO = ((object)resHandle.Get()) as GameObject;
                resGO.transform.parent = this.transform;

                _packOpenEffectPrefabsGOs.Add(resGO);
            }
            catch (Exception exc)
            {
                this.LogError("Exception loading resource '" + resPath + "': " + exc.ToString());
            }
        }

        this.Log("ResourcesLoaded() end");

        // Runs even when some resources failed, so users of the lists must allow for missing
        // entries.
        InvokeInitializedCallbackOnce();
    }

    /// <summary>
    /// Calls the initialized callback and forgets it, so a load failure and the end of loading
    /// never both call it.
    /// </summary>
    private void InvokeInitializedCallbackOnce()
    {
        InstanceInitializedCallback initializedCallback = _initializedCallback;
        _initializedCallback = null;
        if (initializedCallback != null)
        {
            initializedCallback(this);
        }
    }

    /// <summary>
    /// Clears all the active world effects
    /// </summary>
    public void ClearEffects()
    {
        foreach (GameObject prefab in _packOpenEffectPrefabsGOs)
        {
            prefab.SetActive(false);
        }
        foreach (GameObject prefab in _levelUpEffectPrefabGOs)
        {
            prefab.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the epic pack opening VFX at the given position.
    /// </summary>
    /// <param name="position"></param>
    public void PlayEpicPackOpenEffect(Vector3 position)
    {
        // Index 1 relies on "vfx.fx_packopen_epic" being second in PACK_OPEN_VFX_PREFAB_NAMES and
        // on the basic effect having loaded, since a failed load shifts later entries down.
        _packOpenEffectPrefabsGOs[1].SetActive(false);
        _packOpenEffectPrefabsGOs[1].transform.position = position;
        _packOpenEffectPrefabsGOs[1].SetActive(true);
    }

    public void PlayPackOpenEffect(Vector3 position)
    {
        // Deactivating before moving and reactivating restarts the effect even if it is already
        // playing, because enabling fires its activation again from the new position.
        _packOpenEffectPrefabsGOs[0].SetActive(false);
        _packOpenEffectPrefabsGOs[0].transform.position = position;
        _packOpenEffectPrefabsGOs[0].SetActive(true);
    }

    /// <summary>
    /// Plays the level-up VFX matching the given promote level at the given position.
    /// </summary>
    /// <param name="position"></param>
    /// <param name="promoteLevel"></param>
    public void PlayPromotedEffect(Vector3 position, int promoteLevel)
    {
        // Unlike PlayLevelUpEffect, promoteLevel is used directly as the index, so it must be in
        // 0..5 with six level-up entries loaded; promote level 0 plays the T1 effect.
        _levelUpEffectPrefabGOs[promoteLevel].SetActive(false);
        _levelUpEffectPrefabGOs[promoteLevel].transform.position = position;
        _levelUpEffectPrefabGOs[promoteLevel].SetActive(true);
    }

    public void PlayLevelUpEffect(Vector3 position, int rarityLevel)
    {
        // Converts a one-based rarity to a zero-based list index, so rarity 1 plays
        // "vfx.fx_lvlup_t1" and rarity 6 plays the repeated T5 entry; a rarity of 0 gives -1 and
        // throws.
        int promoteLevel = rarityLevel - 1;
        _levelUpEffectPrefabGOs[promoteLevel].SetActive(false);
        _levelUpEffectPrefabGOs[promoteLevel].transform.position = position;
        _levelUpEffectPrefabGOs[promoteLevel].SetActive(true);
    }

    /// <summary>
    /// Turns visibility of the current scene on or off.
    /// </summary>
    /// <param name="value">The value to set active to</param>
    public void SetCurrentSceneActive(bool value)
    {
        // Throws if no scene is loaded, because CurrentScene is then null.
        CurrentScene.SetActive(value);
    }

    public void SetWorldElementsActive(bool value)
    {
        // The main camera is detached before elements are toggled, so a camera parented under a
        // container is not switched off along with it.
        if (Camera.main != null)
            Camera.main.transform.parent = null;

        foreach (GameObject prefabGO in _toggleableElements)
        {
            prefabGO.SetActive(value);
        }
    }

    /// <summary>
    /// Loads the passed scene from resources and instances it in the game.
    /// </summary>
    /// <param name="prefabName">The name of the prefab to be instanced</param>
    public void LoadScene(string prefabName, Action completeCallback = null)
    {
        // Only one callback is held at a time; a second LoadScene call before the first finishes
        // replaces the pending callback.
        _completeCallback = completeCallback;
        if (_currentScene != null)
        {
            // Asking again for the scene already loaded only re-enables it and the world elements,
            // without fetching it again, and runs the callback right away.
            if (_currentScene.Name.Equals(prefabName))
            {
                SetCurrentSceneActive(true);
                SetWorldElementsActive(true);
                if (_completeCallback != null)
                {
                    _completeCallback();
                }
                return;
            }
            
            // The old scene is released before the new request, so CurrentScene reads null until
            // SceneLoaded runs.
            CleanCurrentScene();
        }

        _resourceCache.GetResource(prefabName, SceneLoaded,
                                               null, 
                                              (resError, payload) =>
                                              {
                                                  this.LogError("LoadScene() - Error loading scene");
                                                  // The waiting caller goes on without a scene, so
                                                  // CurrentScene stays null.
                                                  RunCompleteCallback();
                                              }, 
                                               null, true);
    }

    /// <summary>
    /// Stores the loaded scene, registers camera transitions of the environment prefabs and finds the combat grid.
    /// </summary>
    /// <param name="resHandle">The handle of the loaded scene</param>
    /// <param name="payload">Extra payload of the request</param>
    private void SceneLoaded(ResourceHandle resHandle, List<object> payload)
    {
        _currentScene = resHandle;

        // _currentScene is assigned before the null check, so a null result also leaves
        // CurrentScene returning null.
        if (_currentScene == null)
        {
            this.LogError("Scene object returned from cache was null");

            return;
        }

        if (Camera.main != null)
            Camera.main.clearFlags = CameraClearFlags.SolidColor;

        // Every environment prefab is searched; if more than one has a "CombatGrid" child, the
        // last one in list order sets _rosterGrid.
        foreach (GameObject prefabGO in _prefabGOs)
        {
            CameraTransitionManager.Instance.AddTransitionDataFromGameObjectHierarchy(prefabGO);
            Transform combatGridTransform = prefabGO.transform.FindChild("CombatGrid");
            if (combatGridTransform != null)
            {
                _rosterGrid = combatGridTransform.gameObject.GetComponentInChildren<CombatGridComponent>();
            }
        }

        RunCompleteCallback();
    }

    /// <summary>
    /// Runs the pending complete callback of a load that has ended, loaded or not.
    /// </summary>
    private void RunCompleteCallback()
    {
        if (_completeCallback != null)
        {
            _completeCallback();
            // The callback is cleared after it runs, so a later load without a callback does not
            // fire it again.
            _completeCallback = null;
        }
    }

    /// <summary>
    /// Releases the current scene, sets it to null and clears the camera transition data.
    /// </summary>
    private void CleanCurrentScene()
    {
        // Callers must first check that a scene is loaded, since this dereferences _currentScene
        // without a null check.
        _currentScene.Release();
        _currentScene = null;
        CameraTransitionManager.Instance.ClearTransitionData();
    }
}
