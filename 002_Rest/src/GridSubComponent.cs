/*
 * Fades the _TintColor alpha of the listed renderers' materials to zero over TransitionTime, after
 * InitialDelay. It then deactivates the object and restores the colours so the object can be
 * reused. Start caches each material with its original tint. TransitionOut arms the fade, Update
 * runs it frame by frame, and Reset ends it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridSubComponent : MonoBehaviour 
{
	public float TransitionTime = 2.0f;
	public float InitialDelay = 0.0f;

	public Renderer[] RendererList;

	private List<Renderer> _relevantRenderers = new List<Renderer>();
	/// <summary>
	/// Keys are the renderers' material instances, and values are their tints at Start, used both
	/// for fading and for restoring.
	/// </summary>
	private Dictionary<Material, Color> _souceColors = new Dictionary<Material, Color>();
	
	private bool _isTransitioning = false;
	
	private float _delayRemaining = 0.0f;
	private float _timeRemaining = 0.0f;
	
	void Start () 
	{
		foreach(Renderer r in RendererList)
		{
			if(r != null)
			{
				if(r.materials.Length == 0)
				{
					continue;
				}

				this._relevantRenderers.Add(r);
				for(int i = 0; i < r.materials.Length; i++)
				{
					this._souceColors.Add(r.materials[i], r.materials[i].GetColor("_TintColor"));
				}
			}
		}
	}
	
	public void TransitionOut()
	{
		this._isTransitioning = true;
		this._timeRemaining = this.TransitionTime;
		this._delayRemaining = this.InitialDelay;
	}

	// Update is called once per frame
	public void Update ()
	{
		if(this._isTransitioning)
		{
			// The delay counts down first. No fading happens until it drops to zero or below.
			if(this._delayRemaining > 0.0f)
			{
				this._delayRemaining -= Time.deltaTime;
				return;
			}
			
			this._timeRemaining -= Time.deltaTime;
			
			// Alpha scales the stored original, not the current value, so it does not compound.
			// With TransitionTime 2 and 0.5 s elapsed, the portion is 0.75.
			float portionRemaining = this._timeRemaining / this.TransitionTime;
			
			foreach(KeyValuePair<Material, Color> keyValue in this._souceColors)
			{
				Color c = keyValue.Value;
				c.a = c.a * portionRemaining;
			
				keyValue.Key.SetColor("_TintColor", c);
			}
			
			if(portionRemaining <= 0)
			{
				this.Reset();
			}
		}
	}
	
	/// <summary>
	/// Deactivates the object and restores renderers and tints, so a pooled instance starts fully
	/// visible when reactivated.
	/// </summary>
	public void Reset()
	{
		this._isTransitioning = false;
		
		// Make inactive, to allow object pool to properly re-use it.
		this.gameObject.SetActive(false);
		
		for(int i = 0; i < this._relevantRenderers.Count; i++)
		{
			this._relevantRenderers[i].enabled = true;
		}
		
		// Reset material colors to intial
		foreach(KeyValuePair<Material, Color> keyValue in this._souceColors)
		{
			keyValue.Key.SetColor("_TintColor", keyValue.Value);
		}
		
	}
}
