/*
 * Global view that loads the built-in ScrimV prefab, fades in and out with zero duration, and
 * turns off the top UI and view input. Once shown, its background image consumes clicks and
 * reports them to UIC.OnScrimClicked. setOpacity changes that image's opacity, and resetOpacity
 * restores it.
 */
using iGUI;

class ScrimView : GlobalView
{
  // Constants
  const float TRANSITION_FADE_DURATION = 0.0f;

  ScrimElements Elements { get { return _elements as ScrimElements; } }

  /// <summary>
  /// A negative value means no original opacity has been saved yet.
  /// </summary>
  float _originalOpacity = -1.0f;

  public override float DefaultFadeInDuration()
  {
    return TRANSITION_FADE_DURATION;
  }

  public override float DefaultFadeOutDuration()
  {
    return TRANSITION_FADE_DURATION;
  }

  public override bool CanReceiveInput
  {
    get { return false; }
  }

  public override bool GU_TopUIHomeButtonEnabled()
  {
    return false;
  }

  public override bool GU_TopUIEnabled()
  {
    return false;
  }

  public override int InitialDepth
  {
    get { return ( _root != null ) ? _root.depth : Depth; }
  }

  public override bool UIC_Initialize(UIC_Callback callback)
  {
    SetPrefab( "Prefabs/ScrimV" );
    SetUseBuiltInResources(true);
    return base.UIC_Initialize( callback );
  }

  public override void UIC_OnReadyToShow()
  {
    base.UIC_OnReadyToShow();

    Elements.BackgroundImage.clickCallback = OnCatcherClick;
    Elements.BackgroundImage.consumeClicks = true;
    Elements.BackgroundImage.ignoreClicks  = false;
    Elements.BackgroundImage.passive = false;
  }

  public void setOpacity(float opacity)
  {
    if( Elements != null && Elements.BackgroundImage != null )
    {
      // Only the first call saves the original. After setOpacity(0.5f) and then setOpacity(0.2f),
      // resetOpacity restores the prefab's value, not 0.5.
      if( _originalOpacity < 0.0f )
      {
        _originalOpacity = Elements.BackgroundImage.opacity;
      }

      Elements.BackgroundImage.opacity = opacity;
    }
  }

  public void resetOpacity()
  {
    // Does nothing if setOpacity has never stored a value.
    if( _originalOpacity >= 0.0f && Elements != null && Elements.BackgroundImage != null )
    {
      Elements.BackgroundImage.opacity = _originalOpacity;
    }
  }

  void OnCatcherClick(iGUIElement caller = null)
  {
    UIC.OnScrimClicked();
  }
}
