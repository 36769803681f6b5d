/*
 * Screen state that pairs the gallery with GalleryScreenView.
 */
using UnityEngine;

public class GalleryScreenState : ScreenState<GalleryScreenView>
{
}
