using UnityEngine;
using System.Collections.Generic;
using iGUI;
using System.Xml.Serialization;

/// <summary>
/// A recycling list box that fills itself with pooled smart object elements.
/// </summary>
public class iGUIObverixSmartObjectRecyclingListBox : iGUIRecyclingListBox
{
    /// <summary>
    /// Sets up a list box with a finite number of entries and a virtual scroller to allow for
    /// scrolling through the entries in the container. These entries are dynamic, so they may
    /// be reused to display, and update, their states given their index in the list box.
    /// </summary>
    /// <param name="pool">A pre-initialized (and instantiated) SmartObjectPool containing pooled smart object Elements.</param>
    public List<Elements> SetupForFiniteScrolling(SmartObjectPool pool, ScrollRegionFirstIndexChanged indexChangedCallback, int paddingEntryCount, int maximumNumberOfEntries)
    {
        return SetupListBox(pool, indexChangedCallback, paddingEntryCount, maximumNumberOfEntries, false);
    }

    /// <summary>
    /// Sets up a list box with a virtually infinite number of entries and a virtual scroller to allow for
    /// scrolling through the entries in the container. These entries are dynamic, so they may
    /// be reused to display, and update, their states given their index in the list box.
    /// </summary>
    /// <param name="pool">A pre-initialized (and instantiated) SmartObjectPool containing pooled smart object Elements.</param>
    public List<Elements> SetupForInfiniteScrolling(SmartObjectPool pool, ScrollRegionFirstIndexChanged indexChangedCallback, int paddingEntryCount, int maximumNumberOfEntries)
    {
        return SetupListBox(pool, indexChangedCallback, paddingEntryCount, maximumNumberOfEntries, true);
    }

    // Implementation of infinite and finite scrolling initialization.
    private List<Elements> SetupListBox(SmartObjectPool pool, ScrollRegionFirstIndexChanged indexChangedCallback, int paddingEntryCount, int maximumNumberOfEntries, bool infiniteScrolling)
    {
        List<Elements> pool_display = new List<Elements>();

        // Always push in at least one entry.
        GameObject item = pool.GetElement();
        // The first entry is pushed before any measuring, so the later loop starts at 1. At least
        // one entry exists even when the maximum is 0 or less.
        Elements element = SmartObjectUtil.PushListItemWithAllocatedElement<Elements>(this,
                                                                                      item,
                                                                                      -2);

        // Make element visible (so the initial transform/position calculations are correct).
        element.gameObject.SetChildrenActive(true);

        // Add the new element to the pool.
        pool_display.Add(element);

        // Recalculate rect and scroll area for viewable element count calculations.
        refreshRect();
        var rectangle = rect;
        // The element count is the rect height over the scroll area, rounded up, plus padding on
        // both ends. For example, 600 / 100 = 6 plus 2 * 2 padding gives 10, which is then capped
        // at maximumNumberOfEntries.
        Rect scrollRect = GetScrollArea();

        // Determines the amount of elements allocated by Scroll Rect size and position of child elements. 
        int amountOfElementsToDisplay = Mathf.CeilToInt((float)(rectangle.height / scrollRect.height)) + paddingEntryCount * 2;

        // Limit the number of display entries.
        if (amountOfElementsToDisplay > maximumNumberOfEntries) { amountOfElementsToDisplay = maximumNumberOfEntries; }

        // Create each copy of the initial element!
        for (int i = 1; i < amountOfElementsToDisplay; ++i)
        {
            // Add items to the iGUIContainer
            item = pool.GetElement();

            // Push it into our list
            element = SmartObjectUtil.PushListItemWithAllocatedElement<Elements>(this, item, -2);

            // Make element visible (so the initial transform/position calculations are correct).
            element.gameObject.SetChildrenActive(true);

            // Add the new element to the iGUIContainer.
            pool_display.Add(element);
        }

        // Initialize the virtual scroller.
        if (infiniteScrolling)
        {
            setupVirtualScrollRegionForInfiniteScrolling(indexChangedCallback);
        }
        else
        {
            // Finite scrolling is sized by maximumNumberOfEntries, not by the number of rows
            // created.
            setupVirtualScrollRegionForFiniteScrolling(maximumNumberOfEntries, indexChangedCallback);
        }

        // The list holds the displayed rows in push order.
        return pool_display;
    }
}
