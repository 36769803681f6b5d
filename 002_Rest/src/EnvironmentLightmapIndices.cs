/*
 * Injects this environment's lightmaps into the global LightmapSettings at configured slot
 * indices, and later removes them again. Awake chooses night maps from an
 * EnvironmentTimeController when it reports night, and otherwise uses the serialized lightmaps.
 * The i-th texture goes to the i-th index. PopulateRelevantLightmaps grows the global array as
 * needed. CleanRelevantLightmaps blanks slots whose textures match by name, then unloads those
 * textures.
 */
using UnityEngine;

public class EnvironmentLightmapIndices : MonoBehaviour, ILoggable
{
	[SerializeField]
	private Texture2D[] Lightmaps;
	
	[SerializeField]
	private int[] LightmapIndices;
	
	private Texture2D[] _LightmapsToUse;
	
	/// <summary>
	/// Must run before Populate and Clean, which both read _LightmapsToUse. Asking the controller
	/// may also switch its day and night containers.
	/// </summary>
	public void Awake()
	{
		EnvironmentTimeController controller = this.GetComponent<EnvironmentTimeController>();
		if(controller != null && controller.UseNightMaps())
		{
			this._LightmapsToUse = controller.Nightmaps;
		}
		else
		{
			this._LightmapsToUse = this.Lightmaps;
		}
	}

	public Texture2D[] GetLightMapsInUse()
	{
		return this._LightmapsToUse;
	}
	
	public void PopulateRelevantLightmaps()
	{
		int maxIdx = 0;
		for(int i = 0; i < LightmapIndices.Length; i++)
		{
			int idx = LightmapIndices[i];
			if(idx > maxIdx)
			{
				maxIdx = idx;
			}
		}
		
		// The array must reach the largest index. With indices {2,5} and 3 existing lightmaps, the
		// size is 6. With 8 existing lightmaps, it stays 8.
		int size =  (LightmapSettings.lightmaps.Length <= maxIdx) ? maxIdx + 1 : LightmapSettings.lightmaps.Length;
		LightmapData[] allLightmaps = new LightmapData[size];
		for(int i = 0; i < allLightmaps.Length; i++)
		{
			allLightmaps[i] = new LightmapData();	// init emtpy
		}
		
		LightmapSettings.lightmaps.CopyTo(allLightmaps, 0);
		
		// Pairs textures with indices by position, so LightmapIndices needs at least as many
		// entries as the texture array.
		for(int i = 0; i < this._LightmapsToUse.Length; i++)
		{
			Texture2D lightMap = this._LightmapsToUse[i];
			int index = LightmapIndices[i];
			
			// Inject lightmap into data
			LightmapData newLightmapData = new LightmapData();
			// Only the far slot is filled, so injected entries carry no near map.
			newLightmapData.lightmapFar = lightMap;
			
			if(index >= allLightmaps.Length)
			{
				Debug.LogWarning("[EnvironmentResourceFactory] Lightmap index out of range " + index + "." + allLightmaps.Length);
				continue;
			}
				
			allLightmaps[index] = newLightmapData;
		}
		
		// Do the injecting
		LightmapSettings.lightmaps = allLightmaps;
		
	}
	
	/// <summary>
	/// Matching slots become empty LightmapData rather than being removed, so the array length and
	/// other slots' indices stay the same.
	/// </summary>
	public void CleanRelevantLightmaps() 
	{
		if(LightmapSettings.lightmaps.Length > 0)
		{
			LightmapData[] newLightmaps = new LightmapData[LightmapSettings.lightmaps.Length];
			for(int i = 0; i < LightmapSettings.lightmaps.Length; i++)
			{
				string nearMapName = string.Empty;
				string farMapName = string.Empty;
				
				LightmapData ld = LightmapSettings.lightmaps[i];
				
				if(ld.lightmapFar != null)
				{
					nearMapName = ld.lightmapFar.name;
				}
				if(ld.lightmapNear != null)
				{
					farMapName = ld.lightmapNear.name;
				}
				
				foreach(Texture2D tex in this._LightmapsToUse)
				{
					if (tex == null) {
						this.LogWarning("Null lightmap while cleaning up environment prefab for gameobject: " + this.gameObject.name + ", skipping this texture to avoid an NRE");
						continue;
					}

					if(tex.name.Equals(nearMapName) || tex.name.Equals(farMapName))
					{
						ld = new LightmapData();
						break;
					}
				}
				
				newLightmaps[i] = ld;
			}
			
			LightmapSettings.lightmaps = newLightmaps;
			
			// Unload Additional
			foreach(Texture2D tex in this._LightmapsToUse)
			{
				// Every texture in use is unloaded after the global array no longer refers to it.
				Resources.UnloadAsset(tex);
			}
		}
		
	}
}
