/// <summary>
/// Holds six string tag constants, numbered 0 to 5, each equal to its own name.
/// </summary>
public class GameTags
{
    public const string MainScreenUnit0 = "MainScreenUnit0";
    public const string MainScreenUnit1 = "MainScreenUnit1";
    public const string MainScreenUnit2 = "MainScreenUnit2";
    public const string MainScreenUnit3 = "MainScreenUnit3";
    public const string MainScreenUnit4 = "MainScreenUnit4";
    public const string MainScreenUnit5 = "MainScreenUnit5";
}
