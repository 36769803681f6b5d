/*
 * Arranges the items of an iGUIScrollView as square cells in a grid, with optional load-previous
 * and load-next buttons above and below the cells. Update re-lays the grid out whenever the usable
 * size across the lines changes; that size is the view extent minus scrollbar thickness.
 * UpdateLayout picks how many cells fit per line and places each enabled item, skipping the two
 * buttons. It can also center the last partial line, then places the next button and sizes the
 * scroll area to match.
 */
using UnityEngine;
using iGUI;
using System.Collections;

[RequireComponent(typeof(iGUIScrollView))]
public class GridLayout : MonoBehaviour, ILoggable
{
    [SerializeField] private iGUIButton loadPrevious;
    [SerializeField] private iGUIButton loadNext;
    public Style Orientation;
    public int CellsPerLine;
    public float MaxCellPixelSize;
    public float MinCellPixelSize;
    /// <summary>
    /// When true, the last partial line is shifted toward the middle of the usable space.
    /// </summary>
    public bool Centered = false;

    public enum Style
    {
        Vertical,
        Horizontal
    }

    delegate int PositionOp(int index, int cellsPerLine);
    
    /// <summary>
    /// Usable size from the last layout, compared each frame so the layout is redone only when it
    /// changes.
    /// </summary>
    float prevSize;
    iGUIScrollView view;

    void Awake()
    {
        view = GetComponent<iGUIScrollView>();
        if (view == null)
        {
            Debug.LogError("No iGUIScrollView attached to " + gameObject.name + ", which is required to use GridLayout");
            return;
        }

        // Set to None so item positions come from UpdateLayout here.
        view.layout = iGUILayout.None;
    }

    void Update()
    {
        if (Mathf.Approximately(prevSize, UsableSize()))
        {
            return;
        }
            
        UpdateLayout();
    }

    public void UpdateNextButtonText(string locKey, params object[] param)
    {
        if (loadNext != null)
        {
            loadNext.label.text = Injector.Instance.Get<LocalizationManager>().LocalizeAndFormat(locKey, param);
        }
    }

    public void UpdatePreviousButtonText(string locKey, params object[] param)
    {
        if (loadPrevious != null)
        {
            loadPrevious.label.text = Injector.Instance.Get<LocalizationManager>().LocalizeAndFormat(locKey, param);
        }
    }


    public void ToggleNextButton(bool show)
    {
        if (loadNext != null)
        {
            // Both enabled and active state are set, and the offset properties below count a
            // button only when both are true.
            loadNext.setEnabled(show);
            loadNext.gameObject.SetActive(show);
        }
    }

    public void TooglePreviousButton(bool show)
    {
        if (loadPrevious != null)
        {
            loadPrevious.setEnabled(show);
            loadPrevious.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// With forceDraw false, disabled items are skipped without taking an index, so later items
    /// close the gap.
    /// </summary>
    public void UpdateLayout(bool forceDraw = false)
    {
        view.refreshRect();

        float availableSpace = UsableSize();
        prevSize = availableSpace;

        bool isHorizontal = Orientation == GridLayout.Style.Horizontal;

        // Vertical orientation: x = index % n and y = index / n. For example, index 5 with 3 per
        // line gives column 2, row 1. Horizontal orientation swaps the two.
        PositionOp verticalPositionOp = isHorizontal ? (PositionOp)DivisionOp : ModOp;
        PositionOp horizontalPositionOp = isHorizontal ? (PositionOp)ModOp : DivisionOp;

        int realCellsPerLine = RealCellsPerLine(availableSpace);
        float cellSize = availableSpace / realCellsPerLine;

        iGUIElement[] elements = view.items;

        int index = 0;

		if (loadPrevious != null) loadPrevious.setY(0);

        foreach(iGUIElement element in elements)
        {
            if (!element.enabled && !forceDraw)
            {
                continue;
            }
            else 
            {
                if (IsPaginationButton(element))
                {
                    continue;
                }

                float x = verticalPositionOp(index, realCellsPerLine) * cellSize;
                // Every cell is pushed past the previous button's height when that button is
                // shown.
                float y = horizontalPositionOp(index, realCellsPerLine) * cellSize + PreviousPageButtonOffset;

                element.positionAndSize = new Rect(x, y, cellSize, cellSize);
            }
            index++;
        }

        if (Centered)
        {
            // Counts come from CellsPerLine and the whole items array, whatever realCellsPerLine
            // is.
            int elementsInLastLine = elements.Length % CellsPerLine;
			int fullLines = elements.Length / CellsPerLine;
            float lineLength = elementsInLastLine * cellSize;
            // Example: usable size 600, cell size 150, 2 items in the last line: offset = 300 -
            // 150 = 150.
            float offset = availableSpace / 2 - lineLength / 2;

            for (int ii = 0; ii < elementsInLastLine; ii++)
            {
                int elementIndex = fullLines * CellsPerLine + ii;

                if (Orientation == Style.Horizontal)
                {
                    elements[elementIndex].setY(elements[elementIndex].positionAndSize.y + offset);
                }
                else
                {
                    elements[elementIndex].setX(elements[elementIndex].positionAndSize.x + offset);
                }
            }
        }

        if (loadNext != null && loadNext.gameObject.activeSelf && loadNext.enabled)
        {
            // The next button is pushed to the start of a full line before being placed on its own row.
            index += (realCellsPerLine - index % realCellsPerLine) % realCellsPerLine;
            loadNext.setY(horizontalPositionOp(index, realCellsPerLine) * cellSize + PreviousPageButtonOffset);
        }
        // index now counts placed cells, rounded up to a full line when the next button is shown.
        UpdateScrollbar(realCellsPerLine, cellSize, index);
        view.refreshRect();
    }

    private bool IsPaginationButton(iGUIElement item)
    {
        return (loadPrevious != null && item == loadPrevious) || (loadNext != null && item == loadNext);
    }

    private float PreviousPageButtonOffset
    {
        get
        { 
            return (loadPrevious != null && loadPrevious.gameObject.activeSelf && loadPrevious.enabled) ? loadPrevious.rect.height : 0;
        }
    }

    private float NextPageButtonOffset
    {
        get
        {
			return (loadNext != null && loadNext.gameObject.activeSelf && loadNext.enabled) ? loadNext.rect.height : 0;
        } 
    }

    private int DivisionOp(int index, int cellsPerLine)
    {
        return index / cellsPerLine;
    }

    private int ModOp(int index, int cellsPerLine)
    {
        return index % cellsPerLine;
    }

    private float UsableSize()
    {
        Rect rect = view.rect;
        float totalSpace = Orientation == GridLayout.Style.Horizontal ? rect.height : rect.width;

        // Normally, the scrollbars float over the container content
        float scrollSpace = 0;

		GUISkin skin = view.root.guiSkin;
        if (Orientation == Style.Horizontal)
        {
            scrollSpace = view.hideScrollBars ? 0 : Mathf.Max(skin.horizontalScrollbar.fixedHeight, skin.horizontalScrollbarThumb.fixedHeight);
        }
        else
        {
            scrollSpace = view.hideScrollBars ? 0 : Mathf.Max(skin.verticalScrollbar.fixedWidth, skin.verticalScrollbarThumb.fixedWidth);
        }

        return totalSpace - scrollSpace;
    }

    /// <summary>
    /// Example: usable size 600 and CellsPerLine 4 give 150 per cell. A MaxCellPixelSize of 100
    /// raises this to 6 per line, and a MinCellPixelSize of 200 lowers it to 3 per line.
    /// </summary>
    private int RealCellsPerLine(float availableSpace)
    {
        float widthSpot = availableSpace / CellsPerLine;

        if (MaxCellPixelSize > 0 && widthSpot > MaxCellPixelSize)
        {
            return ((int)(availableSpace / MaxCellPixelSize));
        }

        if (MinCellPixelSize > 0 && widthSpot < MinCellPixelSize)
        {
            // Space below one minimum cell still yields 1 cell per line.
            if (availableSpace < MinCellPixelSize)
            {
                return 1;
            }
            else
            {
                return ((int)(availableSpace / MinCellPixelSize));
            }
        }

        return CellsPerLine;
    }

    private void UpdateScrollbar(int cellsPerLine, float cellSize, int count)
    {
        // Example: 7 cells with 3 per line take 2 full lines plus 1 partial line, so 3 lines in
        // total.
        int extra = count % cellsPerLine == 0 ? 0 : 1;
        float totalMeasurement = (count / cellsPerLine + extra) * cellSize;

		if( Orientation == Style.Vertical )
		{
			// In the vertical case the button heights are added to the scroll area; the horizontal
			// case sets only the cell extent.
			view.areaHeight = totalMeasurement + PreviousPageButtonOffset + NextPageButtonOffset;
		}
		else
		{
			view.areaWidth = totalMeasurement;
		}
    }
    /// <summary>
    /// Lays out immediately and again one frame later through a coroutine started on
    /// CoroutineCreator.
    /// </summary>
    public static void UpdateLayoutAfterOneFrame(GridLayout gridLayout, bool forceDraw = false)
    {
        gridLayout.UpdateLayout(forceDraw);
        Injector.Instance.Get<CoroutineCreator>().StartCoroutine(DelayedUpdateLayout(gridLayout, forceDraw));
    }

    private static IEnumerator DelayedUpdateLayout(GridLayout gridLayout, bool forceDraw)
    {
        // let one frame elapse
        yield return null;
        gridLayout.UpdateLayout(forceDraw);
    }
}
