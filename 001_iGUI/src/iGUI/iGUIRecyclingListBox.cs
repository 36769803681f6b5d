/*
 * A list box that shows a longer or endless list with a fixed set of child items. It keeps its own
 * virtual scroll position and calls onFirstIndexChanged with the new index whenever the top
 * visible item changes. configureVirtualScrollRegion works out the item size from the real scroll
 * area and the child count. The finite setup also builds a virtual area that is item size times
 * the element count. Scroll changes go through setVirtualScrollPosition, which clamps the
 * position, recomputes the top index and parks the real scroll position near the middle of the
 * child strip. Animated scrolling is a coroutine that interpolates the virtual position.
 */
using System.Collections;
using UnityEngine;

namespace iGUI {
	public class iGUIRecyclingListBox : iGUIListBox {
		// Overview of using iGUIRecyclingListBox
		// setupVirtualScrollRegionForInfiniteScrolling - use for infinitely scrolling lists
		// - or -
		// setupVirtualScrollRegionForFiniteScrolling - use for lists that have a set number of elements (supports shorter than the scrolling area)
		
		private bool scrollInfinitely;

		/* If true, this disables all recycling functionality and just acts like a normal iGUIListBox (this is helpful if you only have a 
		 * small list and setup a recycling list but then only populate it with a small amount of list items) */
		private bool disableRecycling;

		private int indexOfTopListItem; // the index of the first item at the top of the list (this corresponds to the top of 
		// the scroll view, not the virtual scroll area)
		
		private float heightOfEachListItem;  // the height of each list item
		private Rect virtualScrollArea; // this is the clipping area for our finite size scrollable area
		/// <summary>
		/// This is the largest virtual position allowed in finite mode: the virtual length minus
		/// the view size.
		/// </summary>
		private float maxVirtualDragPosition;
		private float virtualScrollPosition = 0; // the __VIRTUAL__ scroll position  (silly Unity doesn't show you the actual 
		// position of the scroll view)
		
		public delegate void ScrollRegionFirstIndexChanged(int newFirstIndex);
		/// <summary>
		/// configureVirtualScrollRegion sets this and reset clears it; a null value also marks the
		/// box as not configured for every override below.
		/// </summary>
		private event ScrollRegionFirstIndexChanged onFirstIndexChanged;
		
		private bool determinedAlignment; // this is set to true once we've determined our orientation
		private bool verticallyAligned;
		/// <summary>
		/// This is where, in the real strip, the view is parked, rounded down to whole items so
		/// that children stay both above and below the view.
		/// </summary>
		private float halfwayPointInScrollView;
		
		private float sizeOfScrollView; // the height or width of the scroll view
		/// <summary>
		/// The length of the real scroll area along the list direction.
		/// </summary>
		private float scrollRegionSize;
		/// <summary>
		/// The running scroll coroutine, stopped before a new one starts.
		/// </summary>
		private IEnumerator scrollRoutine;
		
		/// <summary>
		/// The direction is read once and cached, so later changes to direction are not picked up.
		/// </summary>
		private bool ListIsVerticallyAligned {
			get {
				if(!determinedAlignment) {
					if(direction == iGUIListDirection.TopToBottom || direction == iGUIListDirection.BottomToTop) {
						verticallyAligned = true;
					} else {
						verticallyAligned = false;
					}
					determinedAlignment = true;
				}
				return verticallyAligned;
			}
		}
		
		/// <summary>
		/// A second configure call is rejected while onFirstIndexChanged is set; reset clears it.
		/// </summary>
		public void setupVirtualScrollRegionForInfiniteScrolling(ScrollRegionFirstIndexChanged indexChangeCallback) {
			if(configureVirtualScrollRegion(indexChangeCallback)) {
				scrollInfinitely = true;
			}
		}

		public void setupVirtualScrollRegionForFiniteScrolling(int numberOfTotalElementsInList, ScrollRegionFirstIndexChanged indexChangeCallback) {
			if(configureVirtualScrollRegion(indexChangeCallback)) {
				scrollInfinitely = false;
				setupNumberOfElementsInVirtualScrollRegion(numberOfTotalElementsInList);
			}
		}
		
		/// <summary>
		/// The virtual length is item size times total count. For example, items of 60, 100
		/// elements and a view of 300 give a virtual height of 6000 and a maximum drag of 5700.
		/// </summary>
		public void setupNumberOfElementsInVirtualScrollRegion(int numberOfTotalElementsInList) {
			if(onFirstIndexChanged == null || disableRecycling || scrollInfinitely) {
				Debug.LogWarning("Can't setup the number of elements in our virtual scroll region because we haven't configured our scroll list, we don't have enough elements to scroll, or we are scrolling infinitely.");
				return;
			}
			
			Rect origScrollArea = scrollArea;
			if(ListIsVerticallyAligned) {
				virtualScrollArea = new Rect(0, 0, origScrollArea.width, heightOfEachListItem * numberOfTotalElementsInList);
				maxVirtualDragPosition = virtualScrollArea.height - sizeOfScrollView;
			} else {
				virtualScrollArea = new Rect(0, 0, heightOfEachListItem * numberOfTotalElementsInList, origScrollArea.height);
				maxVirtualDragPosition = virtualScrollArea.width - sizeOfScrollView;
			}
		}
		
		private bool configureVirtualScrollRegion(ScrollRegionFirstIndexChanged indexChangeCallback) {
			if(onFirstIndexChanged != null) {
				Debug.LogWarning("Recycling List Box has already been configured.");
				return false;
			}
			// Each child is assumed to take an equal share of the real region: 1200 over 20
			// children gives 60 each.
			int childCount = transform.childCount;
			
			onFirstIndexChanged = indexChangeCallback;
			refreshRect();
			Rect origScrollArea = scrollArea;
			scrollRegionSize = 0;
			if(ListIsVerticallyAligned) {
				sizeOfScrollView = rect.height;	
				// Content shorter than the view sets disableRecycling, so the overrides fall back
				// to plain list box behaviour, yet this still returns true.
				if(origScrollArea.height < sizeOfScrollView) {
					disableRecycling = true;
					return true;
				}
				scrollRegionSize = origScrollArea.height;
			} else {
				sizeOfScrollView = rect.width;
				if(origScrollArea.width < sizeOfScrollView) {
					disableRecycling = true;
					return true;
				}
				scrollRegionSize = origScrollArea.width;
			}
			heightOfEachListItem = scrollRegionSize / childCount;
			// For example, a region of 1200, a view of 300 and items of 60 give (900/2)/60 = 7.5,
			// rounded down to 7 items, so 420.
			halfwayPointInScrollView = Mathf.Floor( ((scrollRegionSize - sizeOfScrollView) / 2) / heightOfEachListItem) * heightOfEachListItem;

			return true;
		}
		
		private float getCorrectedCenterScrollPosition(out float amountAdjustedFromEdgeOfScrollRegion) {
			amountAdjustedFromEdgeOfScrollRegion = 0f;
			// The virtual position is mapped into the real strip as the offset inside the top item
			// plus the halfway point. With items of 60 and a halfway point of 420, a virtual
			// position of 130 gives index 2, offset 10 and a real position of 430.
			float adjustedDistanceFromTop = virtualScrollPosition - (indexOfTopListItem * heightOfEachListItem);
			float centeredScrollPosition = halfwayPointInScrollView + adjustedDistanceFromTop;
			
			// A negative virtual position, which finite mode allows down to -halfway, is only
			// shifted by the halfway point.
			if(virtualScrollPosition < 0) {
				return virtualScrollPosition + halfwayPointInScrollView;
			} else if(centeredScrollPosition + sizeOfScrollView > scrollRegionSize) {
				amountAdjustedFromEdgeOfScrollRegion = scrollRegionSize - (centeredScrollPosition + sizeOfScrollView);
				return scrollRegionSize - sizeOfScrollView;
			}
			
			return centeredScrollPosition;
		}
		
		private void recomputeVirtualScrollIndex() {
			if(onFirstIndexChanged == null || disableRecycling) {
				return;
			}
			float adjustedScrollPosition = virtualScrollPosition;
			float virtualLength = ListIsVerticallyAligned ? virtualScrollArea.height : virtualScrollArea.width;
			// In finite mode the index is capped at virtualLength - scrollRegionSize; with 6000
			// and 1200 the top index stops at 80.
			if(!scrollInfinitely && adjustedScrollPosition > virtualLength - scrollRegionSize) {
				adjustedScrollPosition = virtualLength - scrollRegionSize;
			}
			
			if(adjustedScrollPosition < 0) {
				adjustedScrollPosition = 0;
			}
			indexOfTopListItem = Mathf.FloorToInt(adjustedScrollPosition / heightOfEachListItem);
			
			float amountAdjustedFromEdgeOfScrollRegion = 0;
			if(ListIsVerticallyAligned) {
				scrollPosition.y = getCorrectedCenterScrollPosition(out amountAdjustedFromEdgeOfScrollRegion);
			} else {
				scrollPosition.x = getCorrectedCenterScrollPosition(out amountAdjustedFromEdgeOfScrollRegion);
			}
			// Adding back the overshoot keeps virtualScrollPosition matched to the pinned real
			// position.
			if(amountAdjustedFromEdgeOfScrollRegion != 0) {
				virtualScrollPosition += amountAdjustedFromEdgeOfScrollRegion;
			}
		}
		
		public override Rect GetScrollArea() {
			// The virtual area is reported only in configured finite mode; infinite or disabled
			// lists report the real one.
			if(onFirstIndexChanged == null || disableRecycling || scrollInfinitely) {
				return base.GetScrollArea();
			}
			return virtualScrollArea;
		}

		public override Vector2 getScrollPosition() {
			if(onFirstIndexChanged == null || disableRecycling || scrollInfinitely) {
				return base.getScrollPosition();
			} else {
				// translate our center list item virtual scroll position into the center scroll position
				if (ListIsVerticallyAligned) {
					// The virtual position is reported in real-strip coordinates by adding the
					// halfway point.
					return new Vector2(scrollPosition.x, virtualScrollPosition + halfwayPointInScrollView);
				} else {
					return new Vector2(virtualScrollPosition + halfwayPointInScrollView, scrollPosition.y);
				}
			}
		}
		
		private void updateVirtualWindowScrolling() {
			// Finite lists are held between -halfway and maxVirtualDragPosition, and the callback
			// runs only when the top index actually changes.
			if(!scrollInfinitely) {
				if(virtualScrollPosition > maxVirtualDragPosition) {
					virtualScrollPosition = maxVirtualDragPosition;
				}
				if(virtualScrollPosition < -halfwayPointInScrollView) {
					virtualScrollPosition = -halfwayPointInScrollView;
				}
			}
			int originalIndex = indexOfTopListItem;
			recomputeVirtualScrollIndex();
			if(originalIndex != indexOfTopListItem) {
				onFirstIndexChanged(indexOfTopListItem);
			}
			refreshRect();
		}

		/// <summary>
		/// Clears the configuration, so a setup method can be called again.
		/// </summary>
		public void reset() {
			virtualScrollPosition = 0; 
			indexOfTopListItem = 0;
			onFirstIndexChanged = null;
			disableRecycling = false;
			setScrollPosition(new Vector2(0, 0));
			refreshRect();
		}

		public override void scrollTo(Vector2 targetPosition, float time) {
			// The list axis goes through this class's conversion, and the other axis goes straight
			// to the base scroll.
			if(ListIsVerticallyAligned) {
				base.scrollToHorizontal(targetPosition.x, time);
				scrollToVertical(targetPosition.y, time);
			} else {
				base.scrollToVertical(targetPosition.y, time);
				scrollToHorizontal(targetPosition.x, time);
			}
		}
		
		public override void scrollToVertical(float targetPosition, float time) {
			if(ListIsVerticallyAligned == false) {
				base.scrollToVertical(targetPosition, time);
			} else {
				// The target is converted by subtracting half the slack: a region of 1200 and a
				// view of 300 subtract 450.
				scrollTo(targetPosition - ((scrollRegionSize - sizeOfScrollView) / 2), time);
			}
		}
		
		public override void scrollToHorizontal(float targetPosition, float time) {
			if(ListIsVerticallyAligned) {
				base.scrollToHorizontal(targetPosition, time);
			} else {
				scrollTo(targetPosition - ((scrollRegionSize - sizeOfScrollView) / 2), time);
			}
		}
		
		private void scrollTo(float targetPosition, float time) {
			// In finite mode the target is clamped to -halfway, and any running animation is
			// replaced.
			if(!scrollInfinitely && targetPosition < -halfwayPointInScrollView) {
				targetPosition = -halfwayPointInScrollView;
			} 
			if(scrollRoutine != null) {
				StopCoroutine(scrollRoutine);
			}
			scrollRoutine = scrollToVirtualPosition(targetPosition, time);
			StartCoroutine(scrollRoutine);
		}

		public override void setVerticalScrollPosition(float newPosition) {
			// prevent sticking when setting fully scrolled
			float offset = newPosition - scrollPosition.y;
			base.setVerticalScrollPosition(newPosition);
			if(ListIsVerticallyAligned) {
				setVirtualScrollPosition(virtualScrollPosition + offset);
			}
		}

		public override void setHorizontalScrollPosition(float newPosition) {
			// prevent sticking when setting fully scrolled
			float offset = newPosition - scrollPosition.x;
			base.setHorizontalScrollPosition(newPosition);
			if(!ListIsVerticallyAligned) {
				setVirtualScrollPosition(virtualScrollPosition + offset);
			}
		}

		public override void setScrollPosition(Vector2 newPosition) {
			Vector2 offset = newPosition - scrollPosition;
			base.setScrollPosition(newPosition);
			// prevent sticking when setting fully scrolled
			if(ListIsVerticallyAligned) {
				setVirtualScrollPosition(virtualScrollPosition + offset.y);
			} else {
				setVirtualScrollPosition(virtualScrollPosition + offset.x);
			}
		}

		public void setVirtualVerticalScrollPosition(float newPosition) {
			if(ListIsVerticallyAligned == false) {
				Debug.LogWarning("Unable to set vertical virtual scroll position because the iGUIRecyclingListBox is horizontally aligned.");
				return;
			}
			setVirtualScrollPosition(newPosition);
		}
		
		public void setVirtualHorizontalScrollPosition(float newPosition) {
			if(ListIsVerticallyAligned) {
				Debug.LogWarning("Unable to set horizontal virtual scroll position because the iGUIRecyclingListBox is vertically aligned.");
				return;
			}
			setVirtualScrollPosition(newPosition);
		}
		
		public void setVirtualScrollPosition(Vector2 newPosition) {
			if(ListIsVerticallyAligned) {
				setVerticalScrollPosition(newPosition.y);
			} else {
				setHorizontalScrollPosition(newPosition.x);
			}
		}

		public void setVirtualScrollPosition(float newPosition) {
			// Setting the current value again does nothing, so no callback fires.
			if(newPosition != virtualScrollPosition) {
				virtualScrollPosition = newPosition;
				updateVirtualWindowScrolling();
			}
		}

		/// <summary>
		/// Moves linearly from the start position to the target over totalTime. From 0 to 600 over
		/// 1 s, after 0.25 s it gives 600 - 600 * 0.75 = 150. The final call lands exactly on the
		/// target, even when totalTime is 0 and the loop never runs.
		/// </summary>
		IEnumerator scrollToVirtualPosition(float targetVirtualPosition, float totalTime) {
			float originalVirtualPosition = virtualScrollPosition;
			float time = totalTime;
			while(time > 0) {
				time -= Time.deltaTime;
				if(time < 0) {
					time = 0;
				}
				setVirtualScrollPosition(targetVirtualPosition + ((originalVirtualPosition - targetVirtualPosition) * (time / totalTime)));
				yield return null;
			}
			setVirtualScrollPosition(targetVirtualPosition);
		}
	}
}
