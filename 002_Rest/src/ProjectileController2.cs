/*
 * Tweens its GameObject in a straight line to Target at Speed with iTweeniGUI.MoveTo. When the
 * tween finishes, OnImpact passes the index given to Fire and the GameObject to ImpactCallback.
 */
using System;
using UnityEngine;

public class ProjectileController2 : MonoBehaviour {
  
  public float Speed = 1;
  public float ImpactAudioTimeLimit = 0.1f;
  public float ImpactAudioClipVolume = 1;
  public Vector3 Target;

  public String ImpactAudioClip;
  public Action<int, GameObject> ImpactCallback;
  public bool isCritical = false;
  public GameObject CriticalEffect;
  private GameObject criticalInstance;

  int projectileInd = -1;
	
  public void Fire(int projectileIndex = -1)
  {
    projectileInd = projectileIndex;
    iTweeniGUI.MoveTo(gameObject, iTweeniGUI.Hash("name", "projectile_", "position", Target, "speed", Speed, "oncomplete", "OnImpact", "easetype", iTweeniGUI.EaseType.linear));
  }

	void OnImpact()
	{
	  if(ImpactCallback != null)
	  {
	    ImpactCallback(projectileInd, this.gameObject);
		  // Removes only this component and leaves the GameObject to the callback's owner. It is
		  // skipped when no callback is set.
		  Destroy (this);
	  }
	}
}
