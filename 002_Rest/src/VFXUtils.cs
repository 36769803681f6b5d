using UnityEngine;

/// <summary>
/// Starts and stops an effect object with all its particle systems.
/// </summary>
public static class VFXUtils
{
	public static void StartVFXEffect(GameObject effect, Vector3 position)
	{
		effect.transform.position = position;
		effect.SetActive(true);
		foreach (ParticleSystem particles in effect.GetComponentsInChildren<ParticleSystem>())
		{
			particles.Play();
		}
	}

	public static void StopVFXEffect(GameObject effect)
	{
		foreach (ParticleSystem particles in effect.GetComponentsInChildren<ParticleSystem>())
		{
			particles.Stop();
		}
		effect.SetActive(false);
	}
}
