/*
 * Applies a fortify request straight to the local roster with no server call. Each filled slot's
 * child unit is consumed into the parent and its stat bonus added, then success is reported.
 */
using System;

public class FortifyMockService : IService
{
    [Inject]
    private Domain _domain;

    public FortifyMockService()
    {

    }

    public void Call(ServiceActions serviceActions, ProtoBuf.IExtensible request)
    {
        Protos.FortifyUnitRequest fortifyUnitRequest = (Protos.FortifyUnitRequest)request;
        UnitDO unitByUuid = this._domain.Roster.GetUnitByUuid(fortifyUnitRequest.ParentUnitId);
        FortifyTableDO fortifyTable = unitByUuid.FortifyTable;
        foreach (Protos.FortifySlotInput slot in fortifyUnitRequest.Slot)
        {
            if (slot.UnitId != null)
            {
                UnitDO unitByUuid2 = this._domain.Roster.GetUnitByUuid(slot.UnitId);
                FortifySlotDO fortifySlotDO = fortifyTable.FindSlotAtIndex(slot.Index);
                // Only the change in bonus is added, worked out before ChildUnitDefId changes: a
                // current bonus of 10 and a bonus of 25 with the new child adds 15 health.
                unitByUuid.Health += fortifySlotDO.CalculateBonusHealthWithChild(unitByUuid2.UnitDef) - fortifySlotDO.CalculateCurrentBonusHealth();
                unitByUuid.Power += fortifySlotDO.CalculateBonusPowerWithChild(unitByUuid2.UnitDef) - fortifySlotDO.CalculateCurrentBonusPower();
                this._domain.Roster.DeleteUnitByUuid(slot.UnitId);
                fortifySlotDO.ChildUnitDefId = unitByUuid2.UnitDefinitionId;
            }
        }
        serviceActions.Succeeded();
    }
}
