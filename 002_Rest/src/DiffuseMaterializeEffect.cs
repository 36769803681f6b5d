/*
 * Swaps an object's material for a threshold-driven materialize material and animates the
 * threshold over a set duration, then puts the original material back. Start creates the effect
 * material if none was assigned and asks ResourceCache for the heightmap and effect textures,
 * which arrive through callbacks. Play binds the textures and starts the animation only once both
 * textures and the diffuse texture exist. Before that, the call leaves the effect idle. Update
 * advances the threshold each frame, and Cleanup restores the material and shows or hides the
 * renderer depending on direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiffuseMaterializeEffect : MonoBehaviour 
{
	// Public props:
	public Material EffectMaterial;
	/// <summary>
	/// Overwritten by each Play call, like MaterializeUpward.
	/// </summary>
	public float DurationSeconds = 2.0f;
	public bool MaterializeUpward = true;

	
	// Textures
	private const string DIFFUSE_EFFECT_HEIGHTMAP = "tex.Heightmap";
	private const string DIFFUSE_EFFECT_BUBBLE = "tex.bubble_chamber";


	// Public state:
	public float Threshold;
	/// <summary>
	/// Captured on the first successful initialization and reassigned to the renderer by Cleanup.
	/// </summary>
	public Material OriginalMaterial;
	

	// Privates:
	// ...Materials...
	private Shader _effectShader;
	

	// ...Textures...
	private Texture2D _effectTexture;
	private Texture2D _heightmapTexture;
	
	private Texture _diffuseTexture;
	
	
	// ...State...
	private float _startTime;
	/// <summary>
	/// Set once the textures are bound and never cleared, so later Play calls reuse the same
	/// bindings.
	/// </summary>
	private bool _isInitialized= false;
	private bool _isPlaying = false;
	
	
	void Start()
	{
		// If this exits early, _effectShader stays null, so InitAndSetMaterial can never
		// initialize and Play does nothing.
		if(GetComponent<Renderer>() == null || GetComponent<Renderer>().material == null)
		{
			Debug.LogWarning("[DiffuseMaterializeEffect] Could not find a renderer/material for this object");
			return;
		}
		
		_effectShader = Shader.Find("Custom/Materialize");
		// Leave it up to the caller to instantiate the event, so that they can set effect properties
		
		if(this.EffectMaterial == null)
		{
			this.EffectMaterial = new Material(_effectShader);
		}
		
		// Load heightmap texture if not already
		if(this._heightmapTexture == null)
		{
			ResourceCache
				.Instance
				.GetResource(
					DIFFUSE_EFFECT_HEIGHTMAP, 
					this.HeightmapLoaded, 
					null, 
					null, 
					null, 
					true);
		}
		
		// Load effect texture if not already
		if(this._effectTexture == null)
		{
			ResourceCache
				.Instance
				.GetResource(
					DIFFUSE_EFFECT_BUBBLE, 
					this.EffectTextureLoaded, 
					null, 
					null, 
					null, 
					true);
		}
	}
	
	/// <summary>
	/// The payload is ignored. If the resource is missing, the field stays null and initialization
	/// stays blocked.
	/// </summary>
	void HeightmapLoaded(ResourceHandle rh, List<object> payload)
	{
		if(rh != null && rh.Get() != null)
		{
			this._heightmapTexture = (Texture2D)rh.Get();		
		}
	}
	
	void EffectTextureLoaded(ResourceHandle rh, List<object> payload)
	{
		if(rh != null && rh.Get() != null)
		{
			this._effectTexture = (Texture2D)rh.Get();		
		}
	}
	
	
	/// <summary>
	/// Reads the original material and texture only before the first initialization, so the effect
	/// material is never mistaken for the original.
	/// </summary>
	private void InitAndSetMaterial()
	{
		// Make sure we're not in the middle of an effect
		if(!this._isInitialized)
		{
			this.OriginalMaterial = GetComponent<Renderer>().material;
			this._diffuseTexture = GetComponent<Renderer>().material.mainTexture;
		}
		
		if(!this._isInitialized)
		{
			if(this._effectTexture != null && this._heightmapTexture != null && this._diffuseTexture != null && this.EffectMaterial != null && this._effectShader != null)
			{
				EffectMaterial.SetTexture("_MainTex", this._diffuseTexture);
				EffectMaterial.SetTexture("_HeightmapTex", this._heightmapTexture);
				EffectMaterial.SetTexture("_EffectTex", this._effectTexture);
				
				this._isInitialized = true;
			}
		}
		
		if(this._isInitialized)
		{
			if(GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material = EffectMaterial;		// Set renderer material to the effect material
			}
			
			// The starting value is 0 when materializing upward and 1 when dematerializing, before
			// the first Update.
			this.EffectMaterial.SetFloat("_Threshold", this.MaterializeUpward ? 0.0f : 1.0f);			// Set initial value in the new material.
		}
	}
	
	void Update () 
	{
		if(_isInitialized && _isPlaying)
		{
			if(GetComponent<Renderer>() != null)
			{
				// Recomputed every frame so a moving object keeps correct extents. The top is the
				// bounds maximum plus the material's _ShorelineWidth.
				this.EffectMaterial.SetFloat("_TopExtent", GetComponent<Renderer>().bounds.max.y + EffectMaterial.GetFloat ("_ShorelineWidth"));
				this.EffectMaterial.SetFloat("_BottomExtent", GetComponent<Renderer>().bounds.min.y);
			}
			
			// Elapsed time over duration gives progress. With DurationSeconds 2 and 0.5 s elapsed,
			// progress is 0.25, so the threshold is 0.25 upward or 0.75 downward.
			float timeTransitioning = Time.time - this._startTime;
			float valueChange = timeTransitioning / this.DurationSeconds;
			
			// Clamp
			valueChange = Mathf.Clamp01(valueChange);
			// The clamped 0..1 progress reaches completion at >=1 after DurationSeconds.
			
			// Set Threshold
			if(this.MaterializeUpward)
			{
				this.Threshold = valueChange;
			}
			else
			{
				this.Threshold = 1f - valueChange;
			}
			this.EffectMaterial.SetFloat("_Threshold", this.Threshold);
			
			// Check for completion
			if(valueChange >= 1.0f)
			{
				// Completes once clamped progress reaches 1, restoring the original material.
				this.Cleanup();
			}
		}
	}
	
	/// <summary>
	/// Ignored while an effect is running. Duration and direction are stored before initialization.
	/// </summary>
	public void Play(float duration, bool materializeUpwards = true)
	{
		if (_isPlaying)
		{
			return;
		}

		this.DurationSeconds = duration;
		this.MaterializeUpward = materializeUpwards;
		
		this._startTime = Time.time;
		
		// _isPlaying copies _isInitialized, so Update stays idle if the textures have not loaded
		// yet.
		this.InitAndSetMaterial();
		
		// Make sure play is last
		this._isPlaying = this._isInitialized;
		
	}
	
	/// <summary>
	/// After the effect, the renderer stays visible only if it materialized upward or
	/// resetCompletely is true. A downward run leaves the object hidden.
	/// </summary>
	public void Cleanup(bool resetCompletely = false)
	{
		if(GetComponent<Renderer>() != null)
		{
			if(this.OriginalMaterial != null)
			{
				GetComponent<Renderer>().material = this.OriginalMaterial;
			}

			GetComponent<Renderer>().enabled = (resetCompletely || MaterializeUpward);
		}
		
		this._isPlaying = false;
	}
	
	void OnDestroy()
	{
		this.Cleanup();
	}
	
}
