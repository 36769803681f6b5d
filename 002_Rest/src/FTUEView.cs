/// <summary>
/// Global view that loads the FtueV prefab before base initialization and passes home presses,
/// screen resizes and teardown to the FTUEManager singleton. On destroy it clears the
/// reactive-training callback first. Its depth is 400 rather than the global 450.
/// </summary>
public class FTUEView : GlobalView
{

  public FtueElements Elements { get { return _elements as FtueElements; } }

  public FTUEView() : base() { }

  public override int InitialDepth
  {
    get { return 400; }
  }

  public override bool UIC_Initialize(UIC_Callback callback)
  {
    SetPrefab( "FtueV" );
    return base.UIC_Initialize( callback );
  }

  public bool UIC_OnHomePressed()
  {
    return FTUEManager.Instance.OnHomePressed();
  }

  public override bool UIC_Destroy(UIC_Callback callback)
  {
    FTUEManager.Instance.ClearOnReactiveTrainingCallback();

    return base.UIC_Destroy(callback);
  }

  public override void UIC_OnScreenSizeChanged()
  {
    FTUEManager.Instance.OnResize();

    base.UIC_OnScreenSizeChanged();
  }
}
