using System;

/// <summary>
/// This object represents a part of the application that owns and maintains stateful data.
/// These flyweight objects are the primary models for the MVC framework, and are designed
/// to be highly portable, modular chunks.
/// </summary>
/// 
/// To Use:
///     1. Create a new class that extends DomainObject
///     2. Add as many methods as you want to mutate, manipulate, and update the data internally of your class
///     3. Make sure to dispatch the Change() event whenever you have modified an important aspect of the object
///     4. Add methods like "Execute(func, args)" to allow members of the MVC framework (namely Controllers) to update the object
///         Note: Since passing object references around is a bad thing, this discourages code-references to these mutators
/// 
public abstract class DomainObject
{
    /// <summary>
    /// Filled by the injector; objects created with new, as in Domain.Reset, get no injection from
    /// this code.
    /// </summary>
    [Inject]
    protected Domain _domain;

    private bool _suspendChangeEvents;
    private int _missedChangeEventsDueToSuspension;

    protected DomainObject()
    {
    }

    private event Action _onChange;

    /// <summary>
    /// Removing before adding keeps each handler subscribed at most once.
    /// </summary>
    public event Action OnChange
    {
        add
        {
            _onChange -= value;
            _onChange += value;
        }
        remove
        {
            _onChange -= value;
        }
    }

    /// <summary>
    /// While true, Change calls are counted and not raised. Setting it back to false raises one
    /// combined event, and only if a change was missed. Setting the same value again does nothing.
    /// </summary>
    public bool SuspendChangeEvents
    {
        get
        {
            return _suspendChangeEvents;
        }
        set
        {
            if (_suspendChangeEvents == value)
            {
                return;
            }
            _suspendChangeEvents = value;
            if (_suspendChangeEvents)
            {
                // The count restarts each time suspension begins, so a missed change from an
                // earlier suspension is never replayed.
                _missedChangeEventsDueToSuspension = 0;
            }
            else if (_missedChangeEventsDueToSuspension > 0)
            {
                Change();
            }
        }
    }

    private void MissedChangeEventDueToSuspension()
    {
        _missedChangeEventsDueToSuspension ++;
    }

    protected void Change()
    {
        // With no listeners, nothing is counted, so changes made while suspended and unobserved
        // never trigger the event on resume.
        if (_onChange == null)
        {
            return;
        }
        if (SuspendChangeEvents)
        {
            MissedChangeEventDueToSuspension();
        }
        else
        {
            _onChange();
        }
    }
}
