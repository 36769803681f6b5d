/*
 * Passes incoming Nexus map events to the domain's event collection, together with its map
 * definitions and device info.
 */
using System.Collections.Generic;
using Protos;
using UnityEngine;

public class GetNexusMapHelper
{
    [Inject]
    private Domain _domain;

	public GetNexusMapHelper()
    {
	}

    public void UpdateDomain(IEnumerable<NexusMapEvent> events)
    {
        _domain.NexusMapEventCollection.Populate(events, _domain.NexusMapDefinitionCollection, _domain.DeviceInfo);
    }
}
