using System;
using UnityEngine;

/// <summary>
/// Memory figures are rough estimates for cache bookkeeping, not measured sizes.
/// </summary>
public class MapResourceHandle : ResourceHandle
{
	protected const int GameObjectSizeBytes = 100;
	protected const int ComponentSizeBytes = 100;
	// Estimates
	protected const int PixelSizeBytes = 4;

	// These calculations assume uv mapping is as efficient as possible
	// Normally, this meshes don't do that
	protected const int VertexSizeBytes = 12;

	protected uint baseMemEstimateBytes = 0;
	protected uint instanceMemEstimateBytes = 0;

	protected GameObject resource;

	public MapResourceHandle (string name, InternalResourceCache internalResourceCache) : base(name, internalResourceCache)
	{
	}

	public GameObject Resource {
		get {
			return resource;
		}
	}

	public override UnityEngine.Object Get ()
	{
		return this.resource;
	}

	public override void _destroy ()
	{
		if (this.resource == null)
		{
			return;
		}
		internalResourceCache.GetFactory ().Unload (this);
	}

	public override void Clean ()
	{
	}

	public override void Disable ()
	{
		if (this.resource == null)
		{
			return;
		}
		GameObject poolTransform = internalResourceCache.ResourceCache.gameObject;
		this.resource.SetActive (false);
		if (poolTransform != null)
		{
			this.resource.transform.parent = poolTransform.transform;
		}
	}

	public override void Enable ()
	{
		if (this.resource == null)
		{
			return;
		}
		this.resource.SetActive (true);
	}

	/// <summary>
	/// Estimates are taken only for the archetype and only once; a later archetype set keeps the
	/// first nonzero values.
	/// </summary>
	public override void _set (UnityEngine.Object resource, bool isArchetype = false)
	{
		this.resource = resource as GameObject;

		if (isArchetype)
		{
			GameObject goResource = this.resource;

			// Estimate the amount of memory the asset consumes when it has no instances.
			if (this.baseMemEstimateBytes == 0)
			{
				this.baseMemEstimateBytes = this.EstimateBaseMemBytes(goResource);
			}

			// Estimate the amount of memory needed to clone the asset.
			if (this.instanceMemEstimateBytes == 0)
			{
				this.instanceMemEstimateBytes = this.EstimateInstanceMemBytes(goResource);
			}
		}
	}

    public override uint GetBaseSizeBytes()
	{
		return baseMemEstimateBytes;
	}

    public override uint GetInstanceSizeBytes()
	{
		return instanceMemEstimateBytes;
	}

    /// <summary>
    /// Counts textures on every material and both runtime and shared mesh vertices, recursing into
    /// children. Example: one object with a 256x256 RGB565 mipmapped texture gives 100 + 131072 +
    /// 43690 = 174862 bytes.
    /// </summary>
    protected uint EstimateBaseMemBytes(GameObject go)
	{
		if (go == null)
			return 0;

		// Each GameObject takes up about 100 bytes of contiguous memory
		uint totalBytes = GameObjectSizeBytes;
		
		Renderer[] renderers = go.GetComponents<Renderer>();
		foreach (Renderer renderer in renderers)
		{
			foreach (Material material in renderer.sharedMaterials)
			{
				if (material != null && material.HasProperty("_MainTex") && material.mainTexture != null)
				{
					Texture texture = material.mainTexture;
					
					// Check for a null texture (this would be the case for parts of the system)
					if (texture == null)
						continue;
	
					uint textureSize = 0;

					Texture2D tex2d = texture as Texture2D;
					if(tex2d != null)
					{
						// Formats not listed below fall back to 4 bytes per pixel.
						float pixelSize = PixelSizeBytes;
						// These format sizes are from http://docs.unity3d.com/Documentation/ScriptReference/TextureFormat.html
						if(tex2d.format == TextureFormat.RGBA4444)
						{
							pixelSize = 2.0f;
						}
						else if(tex2d.format == TextureFormat.ATC_RGB4)
						{
							pixelSize = 0.5f;
						}
						else if(tex2d.format == TextureFormat.ATC_RGBA8)
						{
							pixelSize = 1;
						}
						else if(tex2d.format == TextureFormat.RGB24)
						{
							pixelSize = 3;
						}
						else if(tex2d.format == TextureFormat.RGB565)
						{
							pixelSize = 2;
						}
						else if(tex2d.format == TextureFormat.Alpha8)
						{
							pixelSize = 1;
						}
						else if(tex2d.format == TextureFormat.PVRTC_RGBA4)
						{
							pixelSize = 0.5f;
						}
						else if(tex2d.format == TextureFormat.PVRTC_RGBA2)
						{
							pixelSize = 0.25f;
						}
						else if(tex2d.format == TextureFormat.PVRTC_RGB4)
						{
							pixelSize = 0.5f;
						}
						else if(tex2d.format == TextureFormat.PVRTC_RGB2)
						{
							pixelSize = 0.25f;
						}
						else if(tex2d.format == TextureFormat.DXT1)
						{
							pixelSize = 0.25f;
						}
						else if(tex2d.format == TextureFormat.DXT5)
						{
							pixelSize = 0.5f;
						}
						else if(tex2d.format == TextureFormat.ETC_RGB4)
						{
							pixelSize = 0.5f;
						}
						
						textureSize = (uint)(Mathf.CeilToInt(tex2d.width * tex2d.height * pixelSize));
						// Mipmaps result in ~1/3 more memory
						if (tex2d.mipmapCount > 1)
						{
							// Example: 1000 bytes becomes 1333 after the float sum is truncated.
							textureSize = (uint)(textureSize + textureSize * (1f/3f));
						}
					}
					else
					{
						// Non-2D textures ignore format and always use 4 bytes per pixel.
						textureSize = (uint)(texture.width * texture.height * PixelSizeBytes);
					}
	
					totalBytes += textureSize;
				}
			}
		}
		
		MeshFilter[] meshFilters = go.GetComponents<MeshFilter>();
		foreach (MeshFilter meshFilter in meshFilters)
		{
			// Only the shared mesh is read: reading mesh on a filter with only a shared mesh makes
			// Unity create a runtime copy of it.
			if (meshFilter.sharedMesh != null)
			{
				// Mesh asset imported with the game object.
				totalBytes += (uint)(meshFilter.sharedMesh.vertexCount * VertexSizeBytes);
			}
		}
		
		for (int i = 0; i < go.transform.childCount; ++i)
		{
			totalBytes += EstimateBaseMemBytes(go.transform.GetChild(i).gameObject);
		}
		
		return totalBytes;
	}

    /// <summary>
    /// Counts only 100 bytes per object in the hierarchy; textures and meshes are assumed shared
    /// between clones. Example: a root with three children gives 400.
    /// </summary>
    protected uint EstimateInstanceMemBytes(GameObject go)
	{
		if (go == null)
			return 0;
		
		// Each GameObject takes up about 100 bytes of contiguous memory
		uint totalBytes = GameObjectSizeBytes;
		
		for (int i = 0; i < go.transform.childCount; ++i)
		{
			totalBytes += EstimateInstanceMemBytes(go.transform.GetChild(i).gameObject);
		}
		
		return totalBytes;
	}
}
