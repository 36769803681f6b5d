using UnityEngine;

public class VFXParticleAnimHealthControlArr : MonoBehaviour, ILoggable
{
    //This example controls particle FX attached to nested GameObjects on a unit.
    //Particles would stay on while the health of the unit went to 0.
    //This turns the particle roots off while the unit's health is at 0 and back on when it is above.

    private const string HEALTH_VAR_NAME = "Health";

    public GameObject[] ParticleRoots;

    [HideInInspector]
    public int UpdateDelay = 100;

    public Animator Anim;

    int _delayCnt = 0;

    void Start()
    {
        // Start overwrites both Anim and UpdateDelay, so the inspector or prefab values are
        // ignored and the delay is always 30 frames.
        Anim = GetComponentInChildren<Animator>();
        UpdateDelay = 30;
    }

	void Update ()
    {

        // Health is only checked every UpdateDelay frames; with 30 that is about twice a second at
        // 60 fps.
        if (_delayCnt >= UpdateDelay)
        {
            // A health of exactly 0.01 passes neither test, so the roots keep whatever state they
            // already had.
            if(Anim.GetFloat(HEALTH_VAR_NAME) < 0.01f)
            {
                for(int i=0; i < ParticleRoots.Length; i++)
                {
                    // A null entry is logged on every check rather than once, and the loop skips
                    // it and carries on with the rest.
                    if (ParticleRoots[i] == null)
                    {
                        this.LogWarning("Particle Root " + i.ToString() + " is null on object " + gameObject.name + ".  Pleasure ensure that it is set properly on the prefab.");
                        continue;
                    }

                    ParticleRoots[i].SetActive(false);
                }
            }

            if(Anim.GetFloat(HEALTH_VAR_NAME) > 0.01f)
            {
                for (int i = 0; i < ParticleRoots.Length; i++)
                {
                    if (ParticleRoots[i] == null)
                    {
                        this.LogWarning("Particle Root " + i.ToString() + " is null on object " + gameObject.name + ".  Pleasure ensure that it is set properly on the prefab.");
                        continue;
                    }

                    ParticleRoots[i].SetActive(true);
                }
            }

            _delayCnt = 0;
		}	

	    _delayCnt++;
	
	}
}
