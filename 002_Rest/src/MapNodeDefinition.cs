/*
 * Turns one map node message into a read-only layout entry: grind flag, event flag, event end
 * time, optional world position and prefab.
 */
using Protos;
using UnityEngine;

public class MapNodeDefinition : IMapNodeDefinition
{
	public bool IsGrindNode { get; private set; }

	public bool IsOnEvent { get; private set; }

	public long EventEndTime { get; private set; }

	public Vector3? Position { get; private set; }

	public string Prefab { get; private set; }

	public MapNodeDefinition(Node node)
	{
		IsGrindNode = node.Grind;
		IsOnEvent = node.OnEvent;
		EventEndTime = node.EventEndTime;
		// A message with no position gives null rather than a zero vector.
		Position = ((node.Position == null) ? ((Vector3?)null) : new Vector3(node.Position.X, node.Position.Y, node.Position.Z));
		// An empty or null prefab falls back to the configured placeholder node prefab.
		Prefab = ((!string.IsNullOrEmpty(node.Prefab)) ? node.Prefab : Config.Instance.GetClientPlaceholderMapNodePrefab());
	}
}
