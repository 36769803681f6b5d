/*
 * Gives the children of a dense iGUI container that carry a Flex component the space left over
 * along the layout axis, split in proportion to each child's FlexShare. Awake checks for a
 * container with one of the four supported dense layouts. Only then does it arm the per-frame
 * update, which skips the first frame and afterwards recalculates whenever the container rect,
 * item margin or item count changes. Recalculate sums the shares, measures the leftover space with
 * RemainingHeight or RemainingWidth, sizes each flex child, and refreshes the container before and
 * after.
 */
using UnityEngine;
using iGUI;
using System.Collections.Generic;
using System;
using ProtoBuf;

public class Flexbox : MonoBehaviour
{
    iGUIContainer container;
    Rect prevRect;
    RectOffset prevItemMargins;
    int prevItemCount;
    /// <summary>
    /// Stays null when Awake bails out, so Update then does nothing for this object.
    /// </summary>
    Action updateFunction;

    // Use this for initialization
    void Awake()
    {
        container = gameObject.GetComponent<iGUIContainer>();

        if (container == null)
        {
            Debug.Log("Flexbox script attached to " + gameObject.name + " which has no iGUIContainer script");
			return;
        }

		if (container.layout != iGUILayout.VerticalDense 
		    && container.layout != iGUILayout.HorizontalDense 
		    && container.layout != iGUILayout.VerticalDenseFromBottom
		    && container.layout != iGUILayout.HorizontalDenseFromRight)
		{
			Debug.Log ("Flexbox container " + gameObject.name + " must be have layout of type: VerticalDense, HorizontalDense, VerticalDenseFromBottom, or HorizontalDenseFromRight");
			return;
		}

		// Layout is not applied on the first frame; InitialUpdate only swaps in RealUpdate, so the
		// first recalculation happens one frame later.
		updateFunction = InitialUpdate;
	}

    void Update()
    {
        if (updateFunction != null)
        {
            updateFunction();
        }
    }

    private void InitialUpdate()
    {
        updateFunction = RealUpdate;
    }

    private void RealUpdate()
    {
        // Recalculates only when one of the three snapshots differs, so an unchanged container
        // costs only the comparisons each frame.
        if (prevRect != container.rect
            || prevItemMargins != container.itemsMargin
            || prevItemCount != container.itemCount)
        {
            prevRect = container.rect;
            prevItemMargins = container.itemsMargin;
            prevItemCount = container.itemCount;
            Recalculate();
        }
    }

    /// <summary>
    /// Worked example for a VerticalDense container 500 high with top padding 10 and item margins
    /// 5+5: one fixed child 90 high plus two flex children with shares 1 and 3 give 500-10-90-3*10
    /// = 370 left, a ratio of 92.5, and heights 92.5 and 277.5.
    /// </summary>
    public void Recalculate()
    {
        // Refreshed first so the rect and item sizes read below are current; the second refresh
        // repositions items after their sizes change.
        container.refreshRect();

        List<Flex> flexChildren = FlexChildren();

        float totalFlexShare = 0f;
        foreach (Flex flexChild in flexChildren)
        {
            totalFlexShare += flexChild.FlexShare;
        }

        if (container.layout == iGUILayout.VerticalDense || container.layout == iGUILayout.VerticalDenseFromBottom)
        {
            // When no child has a Flex component the total share is 0 and the loop below has
            // nothing to size.
            float heightRatio = RemainingHeight() / totalFlexShare;

            foreach (Flex flexChild in flexChildren)
            {
                flexChild.FillHeight(heightRatio * flexChild.FlexShare);
            }
        }
        else if (container.layout == iGUILayout.HorizontalDense || container.layout == iGUILayout.HorizontalDenseFromRight)
        {
            float widthRatio = RemainingWidth() / totalFlexShare;

            foreach (Flex flexChild in flexChildren)
            {
                flexChild.FillWidth(widthRatio * flexChild.FlexShare);
            }
        }

        container.refreshRect();
    }

    /// <summary>
    /// Keeps the order of container.items; children without a Flex component are left out.
    /// </summary>
    private List<Flex> FlexChildren()
    {
        List<Flex> flexChildren = new List<Flex>();

        int numChildren = container.items.Length;
        for (int i = 0; i < numChildren; i++)
        {
            Flex childFlexScript = container.items[i].gameObject.GetComponent<Flex>();
            if (childFlexScript != null)
            {
                flexChildren.Add(childFlexScript) ;
            }
        }

        return flexChildren;
    }

    private float RemainingWidth()
    {
        // Margins are subtracted once per child, flexed or not, and only padding on the relevant
        // sides is removed (see RelevantContainerWidthPadding).
        float remainingWidth = container.rect.width - RelevantContainerWidthPadding(); 
        float itemMarginsWidth = WidthItemMargins();

        int numChildren = container.items.Length;
        for (int i = 0; i < numChildren; i++)
        {
            // If the child is already Flexed, we don't subtract their widths because they don't have one yet.
            if (container.items[i].gameObject.GetComponent<Flex>() == null)
            {
                remainingWidth -= container.items[i].rect.width;
            }
            remainingWidth -= itemMarginsWidth;
        }

        return remainingWidth;
    }

    private float RemainingHeight()
    {
        // Same calculation as RemainingWidth along the vertical axis.
        float remainingHeight = container.rect.height - RelevantContainerHeightPadding();
        float itemMarginsHeight = HeightItemMargins();

        int numChildren = container.items.Length;
        for (int i = 0; i < numChildren; i++)
        {
         
            // If the child is already Flexed, we don't subtract their heights because they don't have one yet.
            if (container.items[i].gameObject.GetComponent<Flex>() == null)
            {
                 remainingHeight -= container.items[i].rect.height;
            }
            remainingHeight -= itemMarginsHeight;
        }

        return remainingHeight;
    }

    private float WidthItemMargins()
    {
        return container.itemsMargin.left + container.itemsMargin.right;
    }

    private float HeightItemMargins()
    {
        return container.itemsMargin.top + container.itemsMargin.bottom;
    }

    /// <summary>
    /// For vertical layouts both horizontal paddings count; for horizontal layouts only the side
    /// the items start from is subtracted.
    /// </summary>
    private int RelevantContainerWidthPadding()
    {
        switch (container.layout)
        {
            case iGUILayout.VerticalDense:
                return container.padding.left + container.padding.right;
            case iGUILayout.HorizontalDense:
                return container.padding.left;
            case iGUILayout.VerticalDenseFromBottom:
                return container.padding.left + container.padding.right;
            case iGUILayout.HorizontalDenseFromRight:
                return container.padding.right;
            default:
                return 0;
        }
    }

    private int RelevantContainerHeightPadding()
    {
        switch (container.layout)
        {
            case iGUILayout.VerticalDense:
                return container.padding.top;
            case iGUILayout.HorizontalDense:
                return container.padding.left + container.padding.right;
            case iGUILayout.VerticalDenseFromBottom:
                return container.padding.bottom;
            case iGUILayout.HorizontalDenseFromRight:
                return container.padding.left + container.padding.right;
            default:
                return 0;
        }
    }
}
