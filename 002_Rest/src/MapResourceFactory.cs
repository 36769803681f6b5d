/// <summary>
/// Makes the instances of maps and their nodes ("map" resources) as the prefab factory does.
/// </summary>
public class MapResourceFactory : PrefabResourceFactory
{
}
