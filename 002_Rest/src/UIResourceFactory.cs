/// <summary>
/// Makes the instances of the interface's smart objects ("ui" resources) as the prefab factory does.
/// </summary>
public class UIResourceFactory : PrefabResourceFactory
{
}
