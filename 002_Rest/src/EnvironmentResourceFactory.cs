/// <summary>
/// Makes the instances of environments ("env" resources) as the prefab factory does.
/// </summary>
public class EnvironmentResourceFactory : PrefabResourceFactory
{
}
