/*
 * Holds one loaded texture for the resource cache and estimates its memory cost. _set stores the
 * texture the loader produced and computes a base size estimate, which GetBaseSizeBytes then
 * reports. The per-instance size is always zero. _destroy asks the cache's factory to unload the
 * texture, while Clean, Disable and Enable do nothing.
 */
using UnityEngine;

public class TextureResourceHandle : ResourceHandle
{
	// Number of bytes in a RGBA32
	protected const int DEFAULT_BYTES_PER_PIXEL_RGBA32 = 4;

	// Memory size of this instance in bytes
	protected uint baseMemEstimateBytes;

	// Texture
	protected Texture resource;

	public Texture Resource
	{
        get
        {
            return resource;
        }
	}
	
	public TextureResourceHandle(string name, InternalResourceCache internalResourceCache) : base (name, internalResourceCache)
	{
	}

	public override Object Get ()
	{
		return resource;
	}

	public override void _destroy ()
	{
		// Skips the factory when no texture was ever set, so Unload only sees a loaded texture.
		if(resource == null)return;

		internalResourceCache.GetFactory().Unload(this);
	}

	public override void Clean ()
	{
	}

	public override void Disable ()
	{
	}

	public override void Enable ()
	{
	}

	public override void _set (Object resource, bool isArchetype = false)
	{
		// The cast throws InvalidCastException if the object is not a Texture; null is accepted.
		this.resource = (Texture)resource;

		// The estimate is computed only once, but a null texture yields 0, so a later _set will
		// try again.
		if(baseMemEstimateBytes == 0)
		{
			baseMemEstimateBytes = EstimateBaseMemBytes(this.resource);
		}
	}

	public override uint GetBaseSizeBytes ()
	{
		return baseMemEstimateBytes;
	}

	public override uint GetInstanceSizeBytes ()
	{
		return 0;
	}

	// Estimates the bytes taken up by this instance of this Texture given known Unity rules
	protected uint EstimateBaseMemBytes(Texture texture)
	{
		if(texture == null)return 0;

		uint byteSize = 0;
		Texture2D tex2d = texture as Texture2D;
		if(tex2d != null)
		{
			// Based on http://docs.unity3d.com/Documentation/Components/class-GraphicsQualitySettings.html#texture-formats
			float bytesPerPixel = DEFAULT_BYTES_PER_PIXEL_RGBA32;

			// Formats not listed keep the 4-byte RGBA32 rate; e.g. a 256x256 DXT1 texture gives
			// 65536 * 0.25 = 16384 bytes.
			if(tex2d.format == TextureFormat.RGBA4444)				bytesPerPixel = 2.0f;
			else if(tex2d.format == TextureFormat.ATC_RGB4)			bytesPerPixel = 0.5f;
			else if(tex2d.format == TextureFormat.ATC_RGBA8)		bytesPerPixel = 1.0f;
			else if(tex2d.format == TextureFormat.RGB24)			bytesPerPixel = 3.0f;
			else if(tex2d.format == TextureFormat.RGB565)			bytesPerPixel = 2.0f;
			else if(tex2d.format == TextureFormat.Alpha8)			bytesPerPixel = 1.0f;
			else if(tex2d.format == TextureFormat.PVRTC_RGBA4)		bytesPerPixel = 0.5f;
			else if(tex2d.format == TextureFormat.PVRTC_RGBA2)		bytesPerPixel = 0.25f;
			else if(tex2d.format == TextureFormat.PVRTC_RGB4)		bytesPerPixel = 0.5f;
			else if(tex2d.format == TextureFormat.PVRTC_RGB2)		bytesPerPixel = 0.25f;
			else if(tex2d.format == TextureFormat.DXT1)				bytesPerPixel = 0.25f;
			else if(tex2d.format == TextureFormat.DXT5)				bytesPerPixel = 0.5f;
			else if(tex2d.format == TextureFormat.ETC_RGB4)			bytesPerPixel = 0.5f;

			// CeilToInt rounds fractional sizes up, e.g. a 3x3 PVRTC_RGB2 texture gives 9 * 0.25 =
			// 2.25, which becomes 3. With mipmaps, a 256x256 RGBA32 texture grows from 262144 to
			// 262144 + 87381 = 349525 bytes.
			byteSize = (uint)Mathf.CeilToInt(texture.width * texture.height * bytesPerPixel);

			// http://docs.unity3d.com/Documentation/Components/class-Texture.html
			if(tex2d.mipmapCount > 1)
			{
				// This is only an approximation - real value is 1 + 1/4 + 1/16 + 1/64...
				byteSize += (uint)(byteSize * 0.33333334f);
			}
		}
		else
		{
			// Any texture that is not a Texture2D is counted at 4 bytes per pixel with no mipmap
			// allowance, using integer arithmetic.
			byteSize = (uint)(texture.width * texture.height * DEFAULT_BYTES_PER_PIXEL_RGBA32);
		}		
		
		return byteSize;
	}
	
	// No instance size for a texture
	protected uint EstimateInstanceMemBytes(GameObject go)
	{
		return 0;
	}
}
