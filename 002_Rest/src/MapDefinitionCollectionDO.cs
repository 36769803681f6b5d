/*
 * Builds a lookup of map definitions keyed by map id. The data can come from map status messages
 * or from PvE map messages. FindMapDefinition reads from the same dictionary that both overloads
 * fill.
 */
using System.Collections.Generic;
using Protos;

public class MapDefinitionCollectionDO
{
	private Dictionary<string, MapDefinitionDO> _mapDefinitions = new Dictionary<string, MapDefinitionDO>();

	public void Populate(List<MapStatus> statuses, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		using (List<MapStatus>.Enumerator enumerator = statuses.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				MapStatus status = enumerator.Current;
				// Assigns by indexer, so a repeated id replaces the earlier definition and does
				// not throw. Calling Populate more than once adds to the dictionary rather than
				// clearing it.
				_mapDefinitions[status.Id] = new MapDefinitionDO(status, unitDefs, runeDefs);
			}
		}
	}

	public void Populate(List<PveMap> maps, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		using (List<PveMap>.Enumerator enumerator = maps.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PveMap map = enumerator.Current;
				_mapDefinitions[map.Id] = new MapDefinitionDO(map, unitDefs, runeDefs);
			}
		}
	}

	public MapDefinitionDO FindMapDefinition(string id)
	{
		MapDefinitionDO value = null;
		// An unknown id leaves value null, so callers get null instead of an exception.
		_mapDefinitions.TryGetValue(id, out value);
		return value;
	}
}
