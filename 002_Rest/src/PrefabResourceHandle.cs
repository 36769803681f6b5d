/*
 * Wraps a prefab GameObject for a resource cache: it shows and hides the object, moves a hidden
 * object under the cache's own GameObject, and unloads it through the cache's factory. When _set
 * receives an archetype, it estimates memory once. The base size counts main textures, shared
 * meshes and child objects, recursively. The instance size is a fixed cost per GameObject in the
 * hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabResourceHandle : ResourceHandle
{
	protected const int GameObjectSizeBytes = 100;
	protected const int ComponentSizeBytes = 100;
	protected const int PixelSizeBytes = 4;
	protected const int VertexSizeBytes = 12;

	protected uint baseMemEstimateBytes;
	protected uint instanceMemEstimateBytes;

	protected GameObject resource;
	/// <summary>
	/// Holds the textures, mesh filters and children already counted, so a texture shared by
	/// several materials adds its size only once. _set clears it before each estimate.
	/// </summary>
	private List<UnityEngine.Object> _alreadyEstimatedObjects = new List<UnityEngine.Object>();

	public PrefabResourceHandle(string name, InternalResourceCache internalResourceCache) : base(name, internalResourceCache) { }

	public GameObject Resource { get { return resource; } }

	override public UnityEngine.Object Get ()
	{
		return resource;
	}

	override public void _destroy ()
	{
		// With no resource set there is nothing to unload.
		if(resource == null) return;
		this.internalResourceCache.GetFactory().Unload(this);
	}

	override public void Clean () {}

	override public void Disable ()
	{
		if(resource == null) return;

		// A hidden object is moved under the cache's GameObject. Enable reactivates it but does
		// not move it back.
		GameObject parent = this.internalResourceCache.ResourceCache.gameObject;

		resource.SetActive(false);
		if(parent != null)
		{
			resource.transform.parent = parent.transform;
		}
	}
	
	override public void Enable ()
	{
		if(resource == null) return;
	
		resource.SetActive(true);
	}

	override public void _set (UnityEngine.Object resource, bool isArchetype = false)
	{
		this.resource = (GameObject)resource;
	
		if(isArchetype) {
			GameObject archGameObject = this.resource;
			_alreadyEstimatedObjects.Clear();
			// A size is computed only while it is zero, so a later archetype leaves it unchanged.
			// A non-null object always yields at least 100, so only a null archetype leaves it
			// open for a later call.
			if(baseMemEstimateBytes == 0) baseMemEstimateBytes = EstimateBaseMemBytes(archGameObject);
			if(instanceMemEstimateBytes == 0) instanceMemEstimateBytes = EstimateInstanceMemBytes(archGameObject);
		}
	}

	override public uint GetBaseSizeBytes() { return baseMemEstimateBytes; }
	override public uint GetInstanceSizeBytes() { return instanceMemEstimateBytes; }

	protected uint EstimateBaseMemBytes(GameObject go)
	{
		if(go == null) return 0;

		// Each object counts a flat 100 bytes before its textures and meshes are added.
		uint memSize = GameObjectSizeBytes;
	
		Renderer[] renderers = go.GetComponents<Renderer>();

		foreach(Renderer r in renderers)
		{
			foreach(Material m in r.sharedMaterials)
			{
				if(m == null || !m.HasProperty("_MainTex") || m.mainTexture == null) continue;

				Texture tex = m.mainTexture;
				if(tex == null) continue;
				if(_alreadyEstimatedObjects.Contains(tex)) continue;

				_alreadyEstimatedObjects.Add(tex);

				uint texMemSize = 0;

				Texture2D tex2D = tex as Texture2D;
				if(tex2D != null) {
					float pixelSizeBytes = PixelSizeBytes;
					// Formats not listed here keep the default of 4 bytes per pixel.
					if(tex2D.format == TextureFormat.RGBA4444) pixelSizeBytes = 2.0f;
					else if(tex2D.format == TextureFormat.ATC_RGB4) pixelSizeBytes = 0.5f;
					else if(tex2D.format == TextureFormat.ATC_RGBA8) pixelSizeBytes = 1.0f;
					else if(tex2D.format == TextureFormat.RGB24) pixelSizeBytes = 3.0f;
					else if(tex2D.format == TextureFormat.RGB565) pixelSizeBytes = 2.0f;
					else if(tex2D.format == TextureFormat.Alpha8) pixelSizeBytes = 1.0f;
					else if(tex2D.format == TextureFormat.PVRTC_RGBA4) pixelSizeBytes = 0.5f;
					else if(tex2D.format == TextureFormat.PVRTC_RGBA2) pixelSizeBytes = 0.25f;
					else if(tex2D.format == TextureFormat.PVRTC_RGB4) pixelSizeBytes = 0.5f;
					else if(tex2D.format == TextureFormat.PVRTC_RGB2) pixelSizeBytes = 0.25f;
					else if(tex2D.format == TextureFormat.DXT1) pixelSizeBytes = 0.25f;
					else if(tex2D.format == TextureFormat.DXT5) pixelSizeBytes = 0.5f;
					else if(tex2D.format == TextureFormat.ETC_RGB4) pixelSizeBytes = 0.5f;
					
					// A 256x256 DXT1 texture gives 65536 × 0.25 = 16384 bytes. With mipmaps, a
					// third is added and truncated, giving 21845.
					texMemSize = (uint)Mathf.CeilToInt((tex2D.width * tex2D.height) * pixelSizeBytes);
				
					if(tex2D.mipmapCount > 1)
						texMemSize = (uint)(texMemSize + (texMemSize * 0.33333334f));
				}
				else {
					// Textures that are not Texture2D are counted at 4 bytes per pixel, whatever
					// their format.
					texMemSize = (uint)(tex.width * tex.height * PixelSizeBytes);
				}
			
				memSize = memSize + texMemSize;
			}
		}

		MeshFilter[] meshFilters = go.GetComponents<MeshFilter>();
		foreach(MeshFilter mf in meshFilters)
		{
			if(_alreadyEstimatedObjects.Contains(mf)) continue;
			
			_alreadyEstimatedObjects.Add(mf);

			// The shared mesh is counted at 12 bytes per vertex. Reading mesh would give the
			// prefab its own copy of it.
			if(mf.sharedMesh != null)
				memSize = (uint)(memSize + (mf.sharedMesh.vertexCount * VertexSizeBytes));
		}

		// Each child adds its own 100 bytes plus its textures and meshes, recursively.
		for(int i = 0; i < go.transform.childCount; i++)
		{
			if(_alreadyEstimatedObjects.Contains(go.transform.GetChild(i).gameObject)) continue;
			
			_alreadyEstimatedObjects.Add(go.transform.GetChild(i).gameObject);

			memSize += EstimateBaseMemBytes(go.transform.GetChild(i).gameObject);
		}
	
		return memSize;
	}

	protected uint EstimateInstanceMemBytes(GameObject go)
	{
		if(go == null) return 0;

		uint memSize = GameObjectSizeBytes;

		// A root with two childless children gives 3 × 100 = 300 bytes.
		for(int i = 0; i < go.transform.childCount; i++)
		{
			memSize += EstimateInstanceMemBytes(go.transform.GetChild(i).gameObject);
		}
	
		return memSize;
	}
}
