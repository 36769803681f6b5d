using UnityEngine;
using iGUI;

/// <summary>
/// This adjusts enable state of the iGUI container based on whether or not it is visible within
/// its parent.
/// NOTE: Since iGUI containers use a relative position system, we can trivialise the checks
///       needed to see if the element is visible or not.
/// </summary>
public class ScrollViewChildClipper : MonoBehaviour
{
    public iGUIContainer ScrollViewChild;

    private iGUIRoot _relevantRoot;
    private IExposedBeforeDraw _registeredScrollWidget;

    private void Start()
    {
        // This assumes ScrollViewChild is assigned. Start reads its root before any null check.
        _relevantRoot = ScrollViewChild.root;

        ConfigureForiGUIListBoxExposedBeforeDraw();
    }

    private void OnDestroy()
    {
        if (_registeredScrollWidget != null)
        {
            _registeredScrollWidget.OnBeforeDraw -= OnBeforeDraw;
            _registeredScrollWidget = null;
        }
    }

    private void ConfigureForiGUIListBoxExposedBeforeDraw()
    {
        if (ScrollViewChild != null && ScrollViewChild.container != null)
        {
            var iGUIListBox = ScrollViewChild.container as IExposedBeforeDraw;
            if (iGUIListBox != null)
            {
                // The handler is subscribed before the old widget is unsubscribed. If the widget
                // is the same, += then -= leaves exactly one subscription.
                iGUIListBox.OnBeforeDraw += OnBeforeDraw;

                if (_registeredScrollWidget != null)
                {
                    _registeredScrollWidget.OnBeforeDraw -= OnBeforeDraw;
                }

                _registeredScrollWidget = iGUIListBox;
            }
        }
    }

    private void OnBeforeDraw()
    {
        CheckVisibility();
    }

    private void Update()
    {
        // The root is forced to the global instance every frame. A root change re-runs the
        // registration below.
        if (ScrollViewChild.root != iGUIRoot.instance)
        {
            ScrollViewChild.root = iGUIRoot.instance;
        }

        if (_relevantRoot != ScrollViewChild.root)
        {
            _relevantRoot = ScrollViewChild.root;

            ConfigureForiGUIListBoxExposedBeforeDraw();
        }

        // While a widget's before-draw event drives the checks, the per-frame check is skipped so
        // it does not run twice.
        if (_registeredScrollWidget != null) { return; }

        CheckVisibility();
    }

    private void CheckVisibility()
    {
        // While the root is disabled, the child's enabled state is left as it is.
        if (!_relevantRoot.enabled) { return; }

        Vector2 scrollPosition;

        // Get scroll position of container.
        var container = ScrollViewChild.container;
        if (container is iGUIListBox)
        {
            scrollPosition = (container as iGUIListBox).getScrollPosition();
        }
        else if (container is iGUIScrollView)
        {
            scrollPosition = (container as iGUIScrollView).scrollPosition;
        }
        else
        {
            // Containers that are neither a list box nor a scroll view are never toggled.
            return;
        }

        // Restrict scrollPosition if _registeredScrollWidget != null to prevent oversized relative positions of children.
        if (_registeredScrollWidget != null)
        {
            Rect area = _registeredScrollWidget.GetScrollArea();
            if (scrollPosition.y > area.height) { scrollPosition.y = area.height; }
        }

        if (scrollPosition.y < 0) { scrollPosition.y = 0; }

        // Compute local position of self in 'infinite' scroll space
        float localPosition = ScrollViewChild.rect.y;
        // The child counts as in view if its span overlaps one container height either side of the
        // scroll position. For example, a scroll of 200 in a 400-high container accepts spans
        // overlapping -200 to 600.
        float localPositionEnd = ScrollViewChild.rect.y + ScrollViewChild.rect.height;

        // Check if in viewable area.
        bool isInView = scrollPosition.y - container.rect.height < localPositionEnd
            && localPosition < scrollPosition.y + container.rect.height;

        // Update enabled state.
        if (ScrollViewChild.enabled && !isInView)
        {
            // The element is disabled before its children are deactivated. Showing runs in the
            // reverse order.
            ScrollViewChild.enabled = false;
            ScrollViewChild.gameObject.SetChildrenActive(false);
        }
        else if (!ScrollViewChild.enabled && isInView)
        {
            ScrollViewChild.gameObject.SetChildrenActive(true);
            ScrollViewChild.enabled = true;
        }
    }
}
