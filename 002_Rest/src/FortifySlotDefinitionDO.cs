/*
 * Wraps one archetype slot read from proto data: TargetAttribute is cast to FortifySlotType and
 * Value becomes the bonus cap, and neither changes after construction.
 */
using Protos;

public class FortifySlotDefinitionDO
{
    private readonly FortifySlotType _type;
    private readonly float _bonusCap;

    public FortifySlotDefinitionDO(ArchetypeSlot slot)
    {
        _type = (FortifySlotType)slot.TargetAttribute;
        _bonusCap = slot.Value;
    }

    public FortifySlotType Type
    {
        get
        {
            return _type;
        }
    }

    public float BonusCap
    {
        get
        {
            return _bonusCap;
        }
    }
}
