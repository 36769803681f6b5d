/*
 * Builds a map from an IMapDefinition in asynchronous stages through the resource cache. CreateMap
 * requests the map prefab, one node prefab instance per node and two transit prefab instances. The
 * load callback stores the collection and fits the prefab's marker list to the node count, making
 * a second request for extra markers when the list falls short. ContinueMapCreation then places
 * and activates the map, attaches transit art, parents a node prefab under each marker and hands
 * the MapNodes to the caller. The collections, map and light are kept in fields so that Release
 * can hand them back.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNodesFactory : ILoggable
{
    private static readonly string MAP_PREFAB_PREFIX = "map.";
    private static readonly string MAP_NODE_MARKER_PREFAB = "map.node_marker_pre";
    private static readonly string MAP_TRANSIT_PREFAB = "map.map_transit_pre";
    private static readonly string NEXUS_MAP_TRANSIT_PREFAB = "map.nexus_map_transit_pre";
    private static readonly int NUM_MAP_TRANSIT_OBJECTS_TO_LOAD = 2;
    private static readonly string MAP_MARKER_GAMEOBJECT_NAME = "PVEMapMarker";
    private static readonly string MAP_LIGHT_GAMEOBJECT_NAME = "PVEMapLight";

    [Inject]
    private ResourceCache _resourceCache;
    private ResourceCollection _mapResources;
    private ResourceCollection _additionalNodeMarkerResources;
    private GameObject _currentMap;
    private CameraFollowingLight _mapLight;

    public void CreateMap(IMapDefinition mapDefinition, System.Action<MapNodes> completedCreationCallback)
    {
        List<string> resourcesToLoad = new List<string>()
        {
            MAP_PREFAB_PREFIX + mapDefinition.Prefab
        };

        // Node prefabs are added once per node, not once per name, so two nodes sharing a prefab
        // yield two separate instances in the collection.
        for (int i = 0; i < mapDefinition.NodeCount; i++)
        {
            resourcesToLoad.Add(MAP_PREFAB_PREFIX + mapDefinition.GetNodeAtIndex(i).Prefab);
        }

        // Both transit entries use the nexus prefab on nexus maps and the regular one otherwise,
        // and AddTransitionArt takes instance i from this pair.
        for (int i = 0; i < NUM_MAP_TRANSIT_OBJECTS_TO_LOAD; i++)
        {
            if (mapDefinition.IsNexus)
            {
                resourcesToLoad.Add(NEXUS_MAP_TRANSIT_PREFAB);
            }
            else
            {
                resourcesToLoad.Add(MAP_TRANSIT_PREFAB);
            }
        }



        this._resourceCache.GetResources
        (
            resourcesToLoad,
            
            delegate (ResourceCollection resourceCollection, List<System.Object> payload)
            {
                this._mapResources = resourceCollection;
                LoadedPrimaryResourcesHandler(mapDefinition, completedCreationCallback);
            },
            null, null, null, false, true
        );
    }

    /// <summary>
    /// Stops the light following the camera and releases both resource collections, leaving every
    /// field null. The map object itself is only dereferenced here.
    /// </summary>
    public void Release()
    {
        if (_currentMap != null)
        {
            _currentMap = null;
        }

        if(_mapLight != null)
        {
            _mapLight.FollowCamera(false);
            _mapLight = null;
        }

        if(this._mapResources != null)
        {
            this._mapResources.ReleaseAll();
            this._mapResources = null;
        }

        if (this._additionalNodeMarkerResources != null)
        {
            this._additionalNodeMarkerResources.ReleaseAll();
            this._additionalNodeMarkerResources = null;
        }
    }

    /// <summary>
    /// Takes the first MapNodes in the map prefab, inactive children included, and compares its
    /// marker count with the definition. With 7 nodes defined and 5 markers, 2 marker prefabs are
    /// loaded and added. With 9 markers, the last 2 are removed from Nodes, though the objects stay
    /// in the map. In both cases ContinueMapCreation runs once the count matches.
    /// </summary>
    private void LoadedPrimaryResourcesHandler(IMapDefinition mapDefinition, System.Action<MapNodes> completedCreationCallback)
    {
        this._currentMap = (GameObject) this._mapResources.GetFirst(MAP_PREFAB_PREFIX + mapDefinition.Prefab).Get();
        MapNodes currentMapController = this._currentMap.GetComponentsInChildren<MapNodes>(true)[0];

        int numNodesToAdd = mapDefinition.NodeCount - currentMapController.Nodes.Count;
        if (numNodesToAdd > 0)
        {
            List<string> additionalMarkerLoadList = new List<string>();
            for (int i = 0; i < numNodesToAdd; i++)
            {
                additionalMarkerLoadList.Add(MAP_NODE_MARKER_PREFAB);
            }

            this._resourceCache.GetResources
            (
                additionalMarkerLoadList,
                delegate (ResourceCollection resourceCollection, List<System.Object> payload)
                {
                    this._additionalNodeMarkerResources = resourceCollection;
                    ConfigureDynamicNodeMarkers(currentMapController);
                    ContinueMapCreation(mapDefinition, currentMapController, completedCreationCallback);
                },
                null, null, null, false, true
            );
        }
        else
        {
            if(numNodesToAdd < 0)
            {
                for (int i = numNodesToAdd; i < 0; i++)
                {
                    currentMapController.Nodes.RemoveAt(currentMapController.Nodes.Count - 1);
                }
            }
            ContinueMapCreation(mapDefinition, currentMapController, completedCreationCallback);
        }
    }

    /// <summary>
    /// Parents the extra markers under a child named NodeMarkers, or under the map root when there
    /// is none. It names them after the existing count, so with 5 markers the two new ones become
    /// step6 and step7.
    /// </summary>
    private void ConfigureDynamicNodeMarkers(MapNodes currentMapController)
    {
        var nodeMarkersTransform = this._currentMap.transform.Find("NodeMarkers");
        if(nodeMarkersTransform == null)
        {
            nodeMarkersTransform = this._currentMap.transform;
        }

        var startingNodeIndex = currentMapController.Nodes.Count + 1;
        var additionalMarkerHandles = this._additionalNodeMarkerResources.Get(MAP_NODE_MARKER_PREFAB);
        for (int i = 0; i < additionalMarkerHandles.Count; i++)
        {
            var handle = additionalMarkerHandles[i];
            GameObject newMarker = (GameObject)handle.Get();
            newMarker.transform.parent = nodeMarkersTransform;
            newMarker.name = string.Format("step{0}", startingNodeIndex + i);
            currentMapController.Nodes.Add(newMarker);
        }
    }

    /// <summary>
    /// Runs the remaining stages in a fixed order and invokes the caller's callback last, once
    /// every node holds its prefab.
    /// </summary>
    private void ContinueMapCreation(IMapDefinition mapDefinition, MapNodes currentMapController, System.Action<MapNodes> completedCreationCallback)
    {
        ConfigureGameObjects(currentMapController);
        AddTransitionArt(currentMapController, mapDefinition);
        PopulateMapNodes(currentMapController, mapDefinition);
        completedCreationCallback(currentMapController);
    }

    /// <summary>
    /// Looks up the scene objects named PVEMapMarker and PVEMapLight. The map copies the marker's
    /// world position and rotation and is activated, and the light is set to follow the camera
    /// until Release.
    /// </summary>
    private void ConfigureGameObjects(MapNodes currentMapController)
    {
        GameObject mapMarker = GameObject.Find(MAP_MARKER_GAMEOBJECT_NAME);

        currentMapController.transform.position = mapMarker.transform.position;
        currentMapController.transform.rotation = mapMarker.transform.rotation;

        this._currentMap.SetActive(true);

        this._mapLight = GameObject.Find(MAP_LIGHT_GAMEOBJECT_NAME).GetComponent<CameraFollowingLight>();
        this._mapLight.FollowCamera(true);
    }

    /// <summary>
    /// Loops over the map's transition location markers and indexes the loaded transit instances by
    /// the same i, so only two markers can be served. On nexus maps the first instance switches on
    /// its second EffectController, and the second instance switches on its first. Each instance is
    /// snapped onto its marker with zero local offset and identity rotation.
    /// </summary>
    private void AddTransitionArt(MapNodes currentMapController, IMapDefinition mapDefinition)
    {
        for(int i = 0; i < currentMapController.MapTransitionObjectLocationMarkers.Length; i++)
        {
            GameObject transitionObject;

            if (mapDefinition.IsNexus)
            {
                transitionObject = (GameObject)this._mapResources.Get(NEXUS_MAP_TRANSIT_PREFAB)[i].Get();
                EffectController[] effects = transitionObject.GetComponentsInChildren<EffectController>(true);

                if (i == 0)
                {
                    effects[1].ToggleEffect(true);
                }
                if (i == 1)
                {
                    effects[0].ToggleEffect(true);
                }
            }
            else
            {
                transitionObject = (GameObject)this._mapResources.Get(MAP_TRANSIT_PREFAB)[i].Get();
            }
        
            transitionObject.transform.parent = currentMapController.MapTransitionObjectLocationMarkers[i].transform;
            transitionObject.transform.localPosition = Vector3.zero;
            transitionObject.transform.localRotation = Quaternion.identity;
            transitionObject.SetActive(true);
        }
    }

    /// <summary>
    /// Walks the definition's nodes in order, pairing node i with marker i. A position in the
    /// definition overrides the marker's local position; otherwise the marker keeps the one from
    /// the prefab.
    /// </summary>
    private void PopulateMapNodes(MapNodes currentMapController, IMapDefinition mapDefinition)
    {
        Dictionary<string,int> loadedNodePrefabIndex = new Dictionary<string, int>();

        for (int i = 0; i < mapDefinition.NodeCount; i++)
        {
            IMapNodeDefinition nodeDefinition = mapDefinition.GetNodeAtIndex(i);

            if (nodeDefinition.Position != null)
            {
                currentMapController.Nodes[i].transform.localPosition = nodeDefinition.Position.Value;
            }

            currentMapController.Nodes[i].transform.localRotation = Quaternion.identity;

            // Counts how often each prefab name has been used, so that each node takes the next
            // unused instance. For prefabs A, B, A the indices are 0, 0 and 1.
            int prefabIndex = 0;
            string currentPrefinabString = MAP_PREFAB_PREFIX + nodeDefinition.Prefab;
            if (loadedNodePrefabIndex.ContainsKey(currentPrefinabString))
            {
                prefabIndex = ++(loadedNodePrefabIndex[currentPrefinabString]);
            }
            else
            {
                loadedNodePrefabIndex.Add(currentPrefinabString, 0);
            }

            GameObject newNodeGameObject = (GameObject)this._mapResources.Get(currentPrefinabString)[prefabIndex].Get();
            newNodeGameObject.transform.parent = currentMapController.Nodes[i].transform;
            ResetNodeScale(newNodeGameObject);

            // Only the first PVENodeEventFX is toggled. It is shown with the event end time for
            // event nodes on non-nexus maps and hidden otherwise.
            PVENodeEventFX[] eventFXs = newNodeGameObject.GetComponentsInChildren<PVENodeEventFX>(true);
            if (eventFXs.Length > 0)
            {
                PVENodeEventFX eventFX = eventFXs[0];
                if (nodeDefinition.IsOnEvent && !mapDefinition.IsNexus)
                {
                    eventFX.EndTime = nodeDefinition.EventEndTime;
                    eventFX.gameObject.SetActive(true);
                }
                else
                {
                    eventFX.gameObject.SetActive(false);
                }
            }

            newNodeGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clears state the instance may carry before it is shown: unit scale, zero offset from its
    /// marker, no running iTween or PVENodeController coroutines, and every PVENodeEventFX reset. A
    /// null object only logs an error.
    /// </summary>
    private void ResetNodeScale(GameObject newNodeGameObject)
    {
        if (newNodeGameObject == null)
        {
            this.LogError("Unable to reset node scale for mapNode", newNodeGameObject);
            return;
        }

        newNodeGameObject.transform.localScale = Vector3.one;
        newNodeGameObject.transform.localPosition = Vector3.zero;
        iTweeniGUI.Stop(newNodeGameObject);

        var pveNodeController = newNodeGameObject.GetComponent<PVENodeController>();
        if(pveNodeController != null)
        {
            pveNodeController.StopAllCoroutines();
        }

        PVENodeEventFX[] eventFXs = newNodeGameObject.GetComponentsInChildren<PVENodeEventFX>(true);
        foreach (PVENodeEventFX eventFX in eventFXs)
        {
            eventFX.Reset();
        }
    }
}
