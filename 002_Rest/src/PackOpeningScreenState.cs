using System.Collections;
using System.Collections.Generic;

public class PackOpeningScreenState : ScreenState<PackOpeningScreenView>
{
    public static void TransitionToWithUnit(UnitDO unit, Hashtable transitionInfo = null)
    {
        if (unit == null)
        {
            return;
        }
        // Wraps one unit so both entry points share the same setup path; a null unit does nothing.
        var units = new List<UnitDO>();
        units.Add(unit);

        TransitionToWithUnits(units, transitionInfo);
    }

    public static void TransitionToWithUnits(List<UnitDO> units, Hashtable transitionInfo = null)
    {
        if (units == null || units.Count == 0)
        {
            return;
        }

        Domain domain = Injector.Instance.Get<Domain>();
        
        // Given units open with no runes, gear or tomes and no repurchase option, and the state is
        // entered with no transition data of its own.
        domain.PackContents.CanPurchaseAgain = false;
        domain.PackContents.Runes = new List<RuneDO>();
        domain.PackContents.Gear = new List<GearDO>();
        domain.PackContents.TomeCount = 0;
        domain.PackContents.Units = units;

        // Cleared before adding so data from an earlier opening does not carry over.
        domain.PackOpenTransitionInfo.Clear();
        domain.PackOpenTransitionInfo.AddRange(transitionInfo);

        StateController.Instance.EnterState<PackOpeningScreenState>();
    }
}
