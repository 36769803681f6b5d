/// <summary>
/// Specialises the shared resource cache for textures: it creates TextureResourceHandle objects
/// bound to itself and builds loaders that use the TextureResourceFactory taken from the injector.
/// </summary>
public class TextureInternalResourceCache : SharedInternalResourceCache
{
	public TextureInternalResourceCache()
	{}

	[PostConstruct]
	private void PostConstruct()
	{
		// _newResourceLoader hands this factory to every loader, so it must be set before any
		// loader is created.
		_resourceFactory = _injector.Get<TextureResourceFactory>();
	}
	
	protected override ResourceHandle _newResourceHandle(string name)
	{
		return (new TextureResourceHandle(name, this));
	}
	
	protected override ResourceLoader _newResourceLoader(ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, System.Action<ResourceHandle, System.Collections.Generic.List<object>> finalCallback, System.Action<ResourceHandle, float> progressCallback = null, System.Action<ResourceError, System.Collections.Generic.List<object>> errorCallback = null, System.Collections.Generic.List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		// The originatingFactory argument is not passed on; every loader gets this cache's own
		// factory.
		return (new ResourceLoader(resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled));
	}
}
