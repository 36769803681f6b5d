/*
 * Map and node definitions: a map exposes prefab, id and node count, returns node definitions by
 * index, and builds quest map nodes, optionally seeded from wins, losses and previous-wins
 * dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IMapDefinition
{
    string Prefab { get; }
    string Id { get; }
    int NodeCount { get; }
    bool IsNexus { get; set; }

    IMapNodeDefinition GetNodeAtIndex(int index);

    IEnumerable<IQuestMapNodeDO> CreateMapNodes(IQuestMapDO map);
    IEnumerable<IQuestMapNodeDO> CreateMapNodes(IQuestMapDO map, Dictionary<int, int> winsMap, Dictionary<int, int> lossesMap, Dictionary<int, int> previousWinsMap);
}


public interface IMapNodeDefinition
{
    bool IsGrindNode { get; }
    bool IsOnEvent { get; }
    long EventEndTime { get; }
    /// <summary>
    /// Nullable, so a node can have no position.
    /// </summary>
    Vector3? Position { get; }
    string Prefab { get; }
}
