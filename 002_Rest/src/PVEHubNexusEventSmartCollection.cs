/*
 * Keeps the ordered list of nexus-event elements shown in the PVE hub popup. Elements are taken
 * from the popup's pool and returned to it. SetContext must run before anything else, because
 * creating, releasing and sorting all call into the context view. Each full set, add or remove
 * resorts the list, renames the elements by position and tells the view that the count changed.
 * Clicks and unlock requests from elements are forwarded through the two public events. Layout
 * width and margin come from the first element.
 */
using System.Collections.Generic;
using UnityEngine;
using Zeus.UI;

public class PVEHubNexusEventSmartCollection
{
    private const string NEXUS_EVENT_NAME_PATTERN = "{0}-ui.PVEHubNexusEventSmart";
    [Inject]
    private Domain _domain;
    private PVEHubPopupView _context;

    public event System.Action<NexusMapEventDO> NexusEventClicked;
    public event System.Action<NexusMapEventDO> OnUnlockNexusEvent;
    private List<PVEHubNexusEventSmartElements> _nexusEventSmartElements = new List<PVEHubNexusEventSmartElements>();

    /// <summary>
    /// This should be set from HubScreenState.UIC_Show in order to get the static domain object
    /// </summary>
    /// <param name="context"></param>
    public void SetContext(PVEHubPopupView context)
    {
        // Replaces the injected Domain with the instance from the global injector.
        _domain = Injector.Instance.Get<Domain>();
        _context = context;
    }

    public float SmartObjectAbsWidth
    {
        // All elements are treated as one size, so the first one stands for the rest. An empty
        // list gives 0.
        get { return NumberOfItems == 0 ? 0 : _nexusEventSmartElements[0].AbsoluteWidth; }
    }

    public float SmartObjectRelWidth
    {
        get { return NumberOfItems == 0 ? 0 : _nexusEventSmartElements[0].RelativeWidth; }
    }

    public RectOffset SmartObjectMargin
    {
        get { return NumberOfItems == 0 ? new RectOffset() : _nexusEventSmartElements[0].Margin; }
    }

    public int NumberOfItems
    {
        // A null list counts as empty, so the size properties above return their defaults.
        get { return _nexusEventSmartElements == null ? 0 : _nexusEventSmartElements.Count; }
    }

    public void SetNexusEvents(IEnumerable<NexusMapEventDO> nexusEvents)
    {
        // Existing elements go back to the pool first, so calling this twice does not duplicate
        // elements.
        Clear();

        foreach (var nexusEvent in nexusEvents)
        {
            CreateNewSmartElement(nexusEvent);
        }

        SortElements();
    }

    /// <summary>
    /// Sorts elements by commitment (committed first) and time remaining
    /// </summary>
    private static int SortNexusEvents(PVEHubNexusEventSmartElements lhs, PVEHubNexusEventSmartElements rhs)
    {
        var lhsNexusEvent = lhs.CurrentNexusEvent;
        var rhsNexusEvent = rhs.CurrentNexusEvent;

        var lhsIsCommitted = lhsNexusEvent.IsCommitted();
        var rhsIsCommitted = rhsNexusEvent.IsCommitted();

        // Comparing rhs to lhs puts committed events first. For example, lhs committed and rhs not
        // gives false.CompareTo(true) = -1, so lhs sorts earlier.
        var comparison = rhsIsCommitted.CompareTo(lhsIsCommitted);
        if (comparison == 0)
        {
            // Events with the same commitment are ordered by ascending TimeRemaining, so the one
            // ending soonest comes first.
            return lhsNexusEvent.TimeRemaining.CompareTo(rhsNexusEvent.TimeRemaining);
        }
        return comparison;
    }

    public void AddNexusEvent(NexusMapEventDO nexusEvent)
    {
        // Matching is by event Id. Adding an event that is already shown does nothing and does not
        // resort.
        var smartElements = FindNexusEventSmartElement(nexusEvent);
        if (smartElements != null)
        {
            return;
        }

        CreateNewSmartElement(nexusEvent);
        SortElements();
    }

    private void CreateNewSmartElement(NexusMapEventDO nexusEvent)
    {
        var newEvent = _context.GetNexusEventSmartFromPool();
        newEvent.SetData(nexusEvent);
        // Both handlers only re-raise the collection's public events, so subscribers never deal
        // with individual elements.
        newEvent.EnterClicked = HandleNexusEventClicked;
        newEvent.OnUnlockEvent = HandleUnlockNexusEvent;
        _nexusEventSmartElements.Add(newEvent);
    }

    public void RemoveNexusEvent(NexusMapEventDO nexusEvent)
    {
        var nexusElement = FindNexusEventSmartElement(nexusEvent);
        if (nexusElement == null)
        {
            return;
        }

        // Detaches the click handler before the element goes back to the pool, so a reused element
        // does not report to this collection.
        nexusElement.EnterClicked = null;
        _context.ReleaseSmartElementToPool(nexusElement);
        // The removal also triggers a resort, which renumbers the remaining element names and
        // notifies the view.
        _nexusEventSmartElements.Remove(nexusElement);

        SortElements();
    }

    private void HandleNexusEventClicked(NexusMapEventDO nexusEvent)
    {
        if (NexusEventClicked != null)
        {
            NexusEventClicked(nexusEvent);
        }
    }

    private void HandleUnlockNexusEvent(NexusMapEventDO nexusEvent)
    {
        if(OnUnlockNexusEvent != null)
        {
            OnUnlockNexusEvent(nexusEvent);
        }
    }

    private PVEHubNexusEventSmartElements FindNexusEventSmartElement(NexusMapEventDO nexusEvent)
    {
        if (nexusEvent == null)
        {
            return null;
        }
        foreach (var smartElements in _nexusEventSmartElements)
        {
            // Elements with no event are skipped. A null argument returns null early.
            if (smartElements.CurrentNexusEvent != null && smartElements.CurrentNexusEvent.Id == nexusEvent.Id)
                return smartElements;
        }
        return null;
    }

    public void Clear()
    {
        foreach (var smart in _nexusEventSmartElements)
        {
            // Each element is detached and released before the list is emptied.
            smart.EnterClicked = null;
            _context.ReleaseSmartElementToPool(smart);
        }
        _nexusEventSmartElements.Clear();
    }
    
    private void SortElements()
    {
        _nexusEventSmartElements.Sort(SortNexusEvents);
        for(int i = 0; i < _nexusEventSmartElements.Count; i++)
        {
            // Names follow the sorted position, for example index 0 becomes
            // "0-ui.PVEHubNexusEventSmart".
            _nexusEventSmartElements[i].name = string.Format(NEXUS_EVENT_NAME_PATTERN, i);
        }
        // Tells the view on every sort, which follows each set, add and remove.
        _context.OnNumberOfItemsChanged();
    }

    /// <summary>
    /// determines if the user is commited to a nexus event
    /// </summary>
    /// <returns>true if committed, false otherwise</returns>
    public bool IsCommittedToAnEvent()
    {
        // Asks the domain collection, not the elements on screen, so it also covers events that
        // are not displayed.
        return _domain.NexusMapEventCollection.IsCommittedToAnything();
    }


    public void RefreshEvent(string eventId)
    {
        // The event is fetched fresh from the domain so the element shows its current data.
        var nexusEvent = _domain.NexusMapEventCollection.FindNexusMapEvent(eventId);
        // Find returns null when no element shows this event, and nothing is refreshed then.
        var element = _nexusEventSmartElements.Find(x => x.EventId.Equals(eventId));
        if (element == null)
        {
            return;
        }
        element.SetData(nexusEvent);
    }
}
