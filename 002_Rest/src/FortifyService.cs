/*
 * Sends a fortify request for a parent unit and, once the server answers, rewrites the local
 * domain. Each returned slot gets its new child definition, the parent's health and power shift by
 * the change in slot bonuses, one telemetry event goes out per slot, and the consumed child units
 * leave the roster. Start wires Succeeded, Failed and Completed to the RPC task. Succeeded runs
 * the domain update through updateDomainHook, Failed hands off to the error handler, whose retry
 * path calls Start again, and Completed unhooks everything and clears requestTask.
 */
using System;
using System.Linq;
using Protos;
using UnityEngine;

public class FortifyService : Service, ILoggable, IService
{
    public delegate bool ReturnsBoolDelegate();

    private System.Action<Protos.FortifyUnitRequest, Protos.FortifyUnitResponse, byte[]> updateDomainHook =
        (a, b, e) => {};

    /// <summary>
    /// Defaults to true; if it returns false, Start skips the server and reports success and
    /// completion at once without touching the domain.
    /// </summary>
    private ReturnsBoolDelegate useServerHook = () => true;
    private ServiceActions actions;

    private Protos.FortifyUnitRequest originalRequest;

    private UnitRpc.FortifyUnitResponseTask requestTask;

    private int retryCount;

    public FortifyService()
    {
        updateDomainHook = UpdateDomain;
    }

    ~FortifyService()
    {
        updateDomainHook = delegate { };
    }

    private void UpdateDomain(Protos.FortifyUnitRequest request, Protos.FortifyUnitResponse response, byte[] resultBytes)
    {
        var domain = Injector.Instance.Get<Domain>();
        var parentUnitDO = domain.Roster.GetUnitByUuid(request.ParentUnitId);
        if (parentUnitDO == null)
        {
            this.LogError("Not able to find parent unit with ID " + response.ParentUnitId);
            return;
        }

        var fortifyCalculatorDO = _domain.FortifyBonusCalculator;

        // Keep track of the bonuses that we added from the slots so that they can be applied to the parent unit
        float deltaHealthFromFortify = 0.0f;
        float deltaPowerFromFortify = 0.0f;

        foreach (var fortifySlot in response.FortifySlot)
        {
            var intChildUnitDefId = 0;
            // A slot whose definition ID is not an integer or not a known definition is skipped,
            // so it adds no bonus, sends no telemetry and keeps its old child.
            if (!int.TryParse(fortifySlot.UnitDefId, out intChildUnitDefId))
            {
                this.LogError("Not able to parse the child unit def ID " + fortifySlot.UnitDefId);
                continue;
            }

            var childUnitDef = domain.UnitDefinitions.FindUnitDefinition(intChildUnitDefId);
            if (childUnitDef == null)
            {
                this.LogError("Not able to find unit def ID " + fortifySlot.UnitDefId);
                continue;
            }

            var fortifySlotDO = parentUnitDO.FortifyTable.FindSlotAtIndex(fortifySlot.Index);

            var newBonusAmount = fortifyCalculatorDO.CalculateFortifyBonus(parentUnitDO.UnitDef, childUnitDef,
                fortifySlotDO);

            // The difference is taken while the slot still holds its previous ChildUnitDefId,
            // which is overwritten only at the end of this iteration.
            if (fortifySlotDO.Type == FortifySlotType.Health)
            {
                // Since there is only one bonus from the fortification, we can just replace the difference of the new
                // and current bonus (remember that it is already applied to the unit)
                deltaHealthFromFortify += (newBonusAmount - fortifySlotDO.CalculateCurrentBonusHealth());
            }
            else
            {
                deltaPowerFromFortify += (newBonusAmount - fortifySlotDO.CalculateCurrentBonusPower());
            }

            // Telemetry must run before the slot is overwritten and before the children are
            // deleted, because it reads whether the slot already had a child and looks the
            // request's child up in the roster.
            SendTelemetryForFortify(childUnitDef, fortifySlot, parentUnitDO, request);

            // Fortify all the slots
            fortifySlotDO.ChildUnitDefId = intChildUnitDefId;
        }

        // Delete the child cards that we no longer need
        foreach (var child in request.Slot)
        {
            // Units named in the request's slots are removed only after every slot is processed; a
            // unit missing from the roster is logged and skipped.
            UnitDO childUnitDO = domain.Roster.GetUnitByUuid(child.UnitId);
            if (childUnitDO == null)
            {
                this.LogError("The unit " + child.UnitId + " is not in the player's roster");
                continue;
            }

            domain.Roster.DeleteUnitByUuid(child.UnitId);
        }

        // Deltas are summed as floats and rounded once per stat, e.g. slot deltas of 12.4 and 12.4
        // give 24.8 and add 25, where rounding each slot would add 24.
        parentUnitDO.Health += Mathf.RoundToInt(deltaHealthFromFortify);
        parentUnitDO.Power += Mathf.RoundToInt(deltaPowerFromFortify);
    }

    public void Call(ServiceActions serviceActions, ProtoBuf.IExtensible request)
    {
        Call(serviceActions, (Protos.FortifyUnitRequest)request);
    }

    private void SendTelemetryForFortify(UnitDefinitionDO childUnitDef, Protos.FortifySlot slotOutput,
        UnitDO parent, Protos.FortifyUnitRequest request)
    {
        // Find the defintion for the child at this index
        UnitDefinitionDO childAtSlotIdx = null;
        // Matches the request unit at the same index as this response slot; with no match, no
        // event is sent for the slot.
        foreach (var child in request.Slot)
        {
            if (child.Index == slotOutput.Index)
            {
                var childDO = _domain.Roster.GetUnitByUuid(child.UnitId);
                childAtSlotIdx = childDO.UnitDef;
                break;
            }
        }

        if (childAtSlotIdx == null)
        {
            this.LogWarning("Not able to find the Fortify child unit at index " + slotOutput.Index);
            return;
        }

        var parentSlot = parent.FortifyTable.FindSlotAtIndex(slotOutput.Index);

        // Example: 512/393/125
        // Format: {CHILD_ID}/{CHILD_POWER_OR_HEALTH)/{Parent Power or Health with cap}
        var slotInfo = childUnitDef.Id + "/"
                       + ((parentSlot.Type == FortifySlotType.Health) ? childUnitDef.BaseHealth : childUnitDef.BasePower) + "/"
                       + _domain.FortifyBonusCalculator.CalculateFortifyBonusMax(parent.UnitDef, parent.FortifyTable.FindSlotAtIndex(slotOutput.Index));

        // Example: 0/1
        // Format: {This is a Replacement Y=1 or Fill Y=0}/{Unit concept upgrade Y=1, N=0}
        string slotAffinity = (parentSlot.ChildUnitDefId.HasValue ? "1" : "0") + "/";

        // The second part is "1" only when both definitions share a PromoteGroup and the new
        // child's PromotionLevel is higher, e.g. level 3 over level 2; another group or an equal
        // or lower level gives "0".
        if (childUnitDef.PromoteGroup != childAtSlotIdx.PromoteGroup)
        {
            slotAffinity += "0";
        }
        else if (childUnitDef.PromotionLevel > childAtSlotIdx.PromotionLevel)
        {
            slotAffinity += "1";
        }
        else
        {
            slotAffinity += "0";
        }

        // Example: 512/3
        // Format: {Parent Unit Def ID}/{Parent Number of Unlocked Slots}
        var parentInfo = parent.UnitDef.Id + "/"
                         + parent.FortifyTable.NumberOfSlotsUnlocked;

        // Event types count up from CEVT_FORTIFY_SLOT_1 by slot index, so index 0 uses that value
        // and index 2 uses it plus two.
        _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_FORTIFY_SLOT_1 + slotOutput.Index,
            SynergyTrackingEventKey.TEK_GAME_TELEMETRY, slotInfo,
            SynergyTrackingEventKey.TEK_GAME_TELEMETRY, slotAffinity,
            SynergyTrackingEventKey.TEK_GAME_TELEMETRY, parentInfo);
    }


    public void Call(ServiceActions serviceActions, Protos.FortifyUnitRequest request)
    {
        Start(serviceActions, request);
    }

    private void Start(ServiceActions serviceActions, Protos.FortifyUnitRequest request)
    {
        retryCount = 0;

        // A call while a request is in flight is dropped, keeping the first caller's actions and
        // request, though the retry counter is already zeroed.
        if (requestTask != null)
        {
            return;
        }

        actions = serviceActions;

        if (useServerHook())
        {
            originalRequest = request;

            requestTask = UnitRpc.Fortify(request, serviceActions);
            requestTask.Succeeded += Succeeded;
            requestTask.Failed += Failed;
            requestTask.Completed += Completed;
        }
        else
        {
            ImmediatelySucceeded();
        }
    }

    /// <summary>
    /// The domain is updated before the caller hears of success, so its handlers see the new state.
    /// </summary>
    private void Succeeded(UnitRpc.FortifyUnitResponseTask response)
    {
        updateDomainHook(originalRequest, response.Result, response.ResultBytes);
        actions.Succeeded();
    }

    private void Failed(UnitRpc.FortifyUnitResponseTask response)
    {
        (_serviceErrorHandler ?? Injector.Instance.Get<ServiceErrorHandler>())
            .HandleServiceError(ref retryCount, response, RetrySucceeded, RetryFailed);
    }

    private void RetrySucceeded()
    {
        retryCount = 0;
        Start(actions, originalRequest);
    }

    private void RetryFailed(string message)
    {
        actions.Failed(message);
    }

    private void Completed(UnitRpc.FortifyUnitResponseTask response)
    {
        // Read before cleanup; requestTask is cleared before the callback, so the callback may
        // start another request. Unlike ImmediatelyCompleted, actions stays assigned.
        var completedAction = actions.Completed;

        requestTask.Succeeded -= Succeeded;
        requestTask.Failed -= Failed;
        requestTask.Completed -= Completed;
        requestTask = null;
        completedAction();
    }

    private void ImmediatelySucceeded()
    {
        actions.Succeeded();
        ImmediatelyCompleted();
    }

    private void ImmediatelyCompleted()
    {
        var completedAction = actions.Completed;

        requestTask = null;
        actions = null;
        completedAction();
    }
}
