/// <summary>
/// Base for views of the Global view type, with depth 450.
/// </summary>
public class GlobalView : IGUIView
{
  public GlobalView() : base() { }

  public override ViewType ViewType
  {
    get { return ViewType.Global; }
  }

  public override int InitialDepth
  {
    get { return 450; }
  }
}
