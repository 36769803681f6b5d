/*
 * Rebuilds the domain's PVE map status list from a server response, records the current map step,
 * and sorts the maps by their Step value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protos;

public class GetPVEStatusHelper 
{
    [Inject]
    private Domain _domain;

    public GetPVEStatusHelper () 
    {
	}
    
    public void UpdateDomain(PVEStatusRequest request, PVEStatusResponse response)
    {
        UpdateDomain(response.MapStatus, response.CurrentMapStep);
    }

    public void UpdateDomain(List<MapStatus> mapStatuses, int currentMapStep)
    {
        // Existing statuses are cleared first, so after the call the list holds exactly the maps
        // in this response.
        _domain.PVEStatus.MapStatuses.Clear();
        _domain.PVEStatus.CurrentMapStep = currentMapStep;

        foreach (MapStatus mapStatus in mapStatuses)
        {
            // Each map's definition is built from the status message plus the domain's unit and
            // rune definitions, so those must be loaded first.
            MapDefinitionDO mapDefDO = new MapDefinitionDO(mapStatus, _domain.UnitDefinitions, _domain.RuneDefinitions);

            MapStatusDO mapStatusDO = new MapStatusDO(mapDefDO)
            {
                CurrentNodeStep = mapStatus.CurrentStep,
                TotalSteps = mapStatus.TotalSteps,
                Completed = mapStatus.Completed,
                Step = mapStatus.Step,
                Id = mapStatus.Id,
            };

            _domain.PVEStatus.MapStatuses.Add(mapStatusDO);
        }

        // List.Sort is not stable, so maps with equal Step values may end up in any order.
        _domain.PVEStatus.MapStatuses.Sort(SortMaps);
    }

    private int SortMaps(MapStatusDO a, MapStatusDO b)
    {
        return a.Step.CompareTo(b.Step);
    }
}
