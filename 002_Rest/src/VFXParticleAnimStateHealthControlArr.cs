/*
 * Drives particle systems from the Animator's "Health" float and its current state, checking only
 * every UpdateEveryFrames frames. Start stops every root. On each check, a Health below 0.01 stops
 * every root. A Health above 0.01 also stops every root, then plays them again only if the state
 * named by AnimForEffect is active. A Health of exactly 0.01 matches neither branch, so the
 * particles keep whatever state they had.
 */
using UnityEngine;

public class VFXParticleAnimStateHealthControlArr : MonoBehaviour
{
//This example controls particle FX attached to nested GameObjects on a unit.
//Particles would stay on while the health of the unit went to 0.
//This stops the particles while the unit's health is at 0 and plays them only in the chosen animation state.
	
	const string IDLE_VAR_NAME = "Movement";
    const string ATTACK_MELEE_VAR_NAME = "MeleeAbility";
    const string ATTACK_PROJECTILE_VAR_NAME = "ProjectileAbility";
    const string LEVELUP_VAR_NAME = "AnimationAbility";
    const string DMG_VAR_NAME = "Damaged";
    const string HEALTH_VAR_NAME = "Health";

	/// <summary>
	/// ALL plays regardless of state. ATTACK accepts either the melee or the projectile state.
	/// DAMAGED checks the "gettinghittest" layer instead of the base layer.
	/// </summary>
	public enum AnimNameForFX
	{
		ALL,
		IDLE,
		LEVELUP,
		ATTACK_PROJECTILE,
		ATTACK_MELEE,
		ATTACK,
		DAMAGED
	}
	
	public GameObject[] 	ParticleRoots;

	public int UpdateEveryFrames = 15;
	
	public Animator 		Anim;
	public AnimatorStateInfo currentBaseState;

	public AnimNameForFX	AnimForEffect;

	private int _delayCnt = 0;
	/// <summary>
	/// Holds the state hash of layer 0, refreshed on each check and compared against
	/// Animator.StringToHash of full "Layer.State" names.
	/// </summary>
	private int	m_currentAnimStateName;
	
	void Awake()
	{
		// Awake and Start fall back to an Animator on this same GameObject only, not on its
		// children.
		if (Anim == null)   { Anim = GetComponent<Animator>(); }
	}
	
	void Start()
	{
		if (Anim == null)   { Anim = GetComponent<Animator>(); }
		
		if (Anim != null)	{ currentBaseState = Anim.GetCurrentAnimatorStateInfo(0); }
		
		// This overwrites any Inspector value, so checks run on the 16th Update and then on every
		// 15th one after it.
		UpdateEveryFrames = 15;
		// Stopping every root at start means nothing plays until a check selects it.
		for(int i = 0; i < ParticleRoots.Length; i++)
		{
			StopParticleChildren(ParticleRoots[i]);
		}
	}
	
	void Update ()
	{

		if (_delayCnt >= UpdateEveryFrames)
		{
			if(Anim != null)  {
				currentBaseState = Anim.GetCurrentAnimatorStateInfo (0);
				m_currentAnimStateName = currentBaseState.nameHash;
			}
			
			if(Anim.GetFloat(HEALTH_VAR_NAME) < 0.01f)
			{
				for (int i=0;i<ParticleRoots.Length;i++)
				{
					StopParticleChildren(ParticleRoots[i]);
				}

			}
			
			if(Anim.GetFloat(HEALTH_VAR_NAME) > 0.01f)
			{
				for (int i=0;i<ParticleRoots.Length;i++)
				{
					// Stopping everything first means only the matching case below restarts the
					// roots; outside that state they stay stopped.
					StopParticleChildren(ParticleRoots[i]);
		        }

				switch (AnimForEffect)
				{
				case AnimNameForFX.ALL:
					for (int i=0;i<ParticleRoots.Length;i++)
					{
						PlayParticleChildren(ParticleRoots[i]);
		        	}
					break;

				case AnimNameForFX.IDLE:
					if (m_currentAnimStateName == Animator.StringToHash("Base Layer.Movement"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}
					break;

				case AnimNameForFX.ATTACK:
					if (m_currentAnimStateName == Animator.StringToHash("Base Layer.MeleeAbility"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
		        		}
					}

					if (m_currentAnimStateName == Animator.StringToHash("Base Layer.ProjectileAbility"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}
					break;

				case AnimNameForFX.ATTACK_MELEE:
					if (m_currentAnimStateName == Animator.StringToHash("Base Layer.MeleeAbility"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}
					break;

				case AnimNameForFX.ATTACK_PROJECTILE:
					if (m_currentAnimStateName == Animator.StringToHash("Base Layer.ProjectileAbility"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}
					break;

				case AnimNameForFX.DAMAGED:
					int hitStateName = m_currentAnimStateName;
					int hitLayer = Anim.GetLayerIndex("gettinghittest");
					// GetLayerIndex returns -1 when the layer is absent, and the code then keeps
					// the base-layer hash.
					if (hitLayer >= 0) { hitStateName = Anim.GetCurrentAnimatorStateInfo(hitLayer).nameHash; }
					if (hitStateName == Animator.StringToHash("gettinghittest.TwoHanded_GetHit"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}

					if (hitStateName == Animator.StringToHash("gettinghittest.FireMage_GetHit"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}
					break;

				case AnimNameForFX.LEVELUP:
					if (m_currentAnimStateName == Animator.StringToHash("Base Layer.AnimationAbility"))
					{
						for (int i=0;i<ParticleRoots.Length;i++)
						{
							PlayParticleChildren(ParticleRoots[i]);
						}
					}
					break;
				}
			}

	    _delayCnt=0;
		
		}	

	    _delayCnt++;
	}

	public void StopParticleChildren(GameObject rootGO)
	{
		// GetComponentsInChildren includes rootGO itself but skips inactive children by default.
		ParticleSystem[] particleSystems = rootGO.GetComponentsInChildren<ParticleSystem>();

		foreach (ParticleSystem p in particleSystems)
		{
			p.Stop();
		}

	}

	public void PlayParticleChildren(GameObject rootGO)
	{
		ParticleSystem[] particleSystems = rootGO.GetComponentsInChildren<ParticleSystem>();

		foreach(ParticleSystem p in particleSystems)
		{
			p.Play();
		}
	}
}
