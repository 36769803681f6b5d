using System;
using UnityEngine;

/// <summary>
/// Holds one AudioClip. Instances add no memory beyond the base clip estimate.
/// </summary>
public class AudioResourceHandle : ResourceHandle 
{
	protected uint baseMemEstimateBytes = 0;

    protected AudioClip resource;
  	
	public AudioResourceHandle(string name, InternalResourceCache internalResourceCache) : base(name, internalResourceCache)
	{
	}

	public AudioClip Resource 
		{ get{ return this.resource; } }
	
	public override UnityEngine.Object Get()
		{ return this.resource; }
	
	public override void _destroy ()
	{
        // Nothing loaded means nothing to unload through the factory.
        if (resource == null)
        {
            return;
        }
		this.internalResourceCache.GetFactory().Unload(this);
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
	
	public override void _set(UnityEngine.Object resource, bool isArchetype = false)
	{
		this.resource = (AudioClip)resource;
		// The estimate is only computed once, for the archetype handle.
		if (isArchetype && this.baseMemEstimateBytes == 0)
		{
			this.baseMemEstimateBytes = this.EstimateBaseMemBytes(this.resource);
		}	
	}

	public override uint GetBaseSizeBytes()
	{
		return this.baseMemEstimateBytes;
	}
	
	public override uint GetInstanceSizeBytes()
	{
		return 0;
	}
	
	/// <summary>
	/// This is inefficient way, but not problematic because it goes through once per archetype
	/// </summary>
	/// <returns>The base mem bytes.</returns>
	/// <param name="clip">Clip.</param>
	protected uint EstimateBaseMemBytes(AudioClip clip)
	{
		if (clip == null)
		{
			return 0;
		}
		
		// Sample frames times channels times float sample size, computed in ulong and
		// clamped to the uint range.
		ulong estBytes = (ulong)clip.samples * (ulong)clip.channels * sizeof(float);
		return (uint)Math.Min(estBytes, uint.MaxValue);
	}
	
	/// <summary>
	/// This is inefficient way, but not problematic because it goes through once per archetype
	/// </summary>
	/// <returns>The base mem bytes.</returns>
	/// <param name="go">Go.</param>
	protected uint EstimateInstanceMemBytes(GameObject go)
	{
		return 0;
	}	
}
