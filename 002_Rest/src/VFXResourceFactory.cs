/// <summary>
/// Makes the instances of visual effects ("vfx" resources) as the prefab factory does.
/// </summary>
public class VFXResourceFactory : PrefabResourceFactory
{
}
