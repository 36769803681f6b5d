using UnityEngine;
using System.Collections.Generic;
using iGUI;

/// <summary>
/// This class will arrange the provided container child elements containing list items on the
/// screen.
/// </summary>
public class iGUIGrid : MonoBehaviour, ILoggable
{
    [HideInInspector]
    public int amountPerRow;
    public iGUIElement containerElement;
    private List<iGUIElement> elements;
    public iGUIListBox packListBox;

    /// <summary>
    /// Repositions the enabled children of the container.
    /// NOTE: The direction must be one of the following:
    ///     ["LeftToRight", "LeftToRightAndWrap", "TopToBottom"]
    /// </summary>
    public void Reposition(string direction)
    {
        // Find all the children in the container.
        elements = new List<iGUIElement>(containerElement.items);

        // Remove disabled elements.
        bool petsOnly = true;
        // Only enabled elements are kept and arranged.
        elements = elements.FindAll(x => x.enabled == petsOnly);

        if (direction == "LeftToRight")
        {
            LeftToRight();
        }
        else if (direction == "LeftToRightAndWrap")
        {
            LeftToRightAndWrap();
        }
        else if (direction == "TopToBottom")
        {
            TopToBottom();
        }

        // The container's rect is refreshed after any direction. An unknown direction string only
        // refreshes it.
        containerElement.refreshRect();
    }

    /// <summary>
    /// Places up to two elements along a row; with more elements the list box
    /// is switched to a vertical direction instead. (LeftToRight) 
    /// </summary>
    private void LeftToRight()
    {
        for (int i = 0; i < elements.Count; i++)
        {
            iGUIContainer child = elements[i].GetComponent<iGUIContainer>();

            //Determine how many pets are found in the backpack
            if (elements.Count < 3)
            {
                if (i == 0)
                {
                    // With fewer than three elements, the first sits at 0.43 widths and every
                    // other one at 1.63 widths.
                    child.positionAndSize.x = 0.43f * child.rect.width;
                }
                else
                {
                    child.positionAndSize.x = 1.63f * child.rect.width;
                }
                // amountPerRow must be non-zero, because i / amountPerRow is integer division and
                // zero throws.
                child.positionAndSize.y = Mathf.Floor(i / amountPerRow) * child.rect.height;
            }
            else
            {
                // With three or more elements, nothing is positioned here. The list box is
                // switched to vertical, and the loop exits on its first pass.
                packListBox.direction = iGUIListDirection.TopToBottom;

                break;
            }
        } //end for
    } //end function

    /// <summary>
    /// Direct all the elements in a list to the left along a row until the allotted amount
    /// is reached, then direct them to another row. (LeftToRightAndWrap)
    /// </summary>
    private void LeftToRightAndWrap()
    {
        for (int i = 0; i < elements.Count; i++)
        {
            iGUIContainer child = elements[i].GetComponent<iGUIContainer>();
            // For amountPerRow 3 and a width of 270, i = 4 gives x = 270 + 10 = 280 and y = one
            // row height.
            child.positionAndSize.x = (i % amountPerRow) * child.rect.width + (child.rect.width / 27.00f);
            child.positionAndSize.y = Mathf.Floor(i / amountPerRow) * child.rect.height;
        }
    }

    /// <summary>
    /// Direct all the elements in a list down along a column until the allotted amount
    /// is reached, then direct them to another column. (TopToBottom)
    /// </summary>
    private void TopToBottom()
    {
        for (int i = 0; i < elements.Count; i++)
        {
            iGUIContainer child = elements[i].GetComponent<iGUIContainer>();
            child.positionAndSize.y = (i % amountPerRow) * child.rect.height;
            // Elements fill columns of amountPerRow downward. For amountPerRow 3, i = 4 lands in
            // column 1, row 1.
            child.positionAndSize.x = Mathf.Floor(i / amountPerRow) * child.rect.width;
        }
    }
}
