/*
 * Drives a radial bar through its material. Setting HealthPercentage clamps the value to 0–100,
 * and iTweeniGUI tweens from the old value over AnimationDuration, calling UpdateBar at each step.
 * UpdateBar turns the percentage into the shader's _Cutoff and a TransitionColors entry. The first
 * Update fetches the material, so it must run before UpdateBar.
 */
using UnityEngine;
using System.Collections;

public class CircularHealthBar : MonoBehaviour {
    
    private Material _material;
    private const int MAX_PERCENTAGE = 100;

    public float AnimationDuration = 0.5f;
    public Color[] TransitionColors;

    private bool _initialized;
    
    private void Update () {
        if(!_initialized) {
            _initialized = true;
            _material = gameObject.GetComponent<Renderer>().material;
            if(TransitionColors.Length >0) {
              for(int i = 0; i < TransitionColors.Length; ++i) {
                TransitionColors[i].a = 1.0f;
              }
            }
        }
	}
    
    private float healthPercentage;
    public float HealthPercentage {
        get { 
            return healthPercentage; 
        }
        set {
			value = Mathf.Max(0, Mathf.Min(MAX_PERCENTAGE, value));
			// An unchanged value starts no tween, but it is still stored below.
			if(!Mathf.Approximately(healthPercentage, value)) {
                Hashtable args = iTweeniGUI.Hash("from", healthPercentage, "to", value, "time", AnimationDuration, "onupdate", "UpdateBar");
                iTweeniGUI.ValueTo(gameObject, args);
            }
            healthPercentage = value;
        }
    }
    
    private void UpdateBar(float percentage) {
        percentage = percentage /MAX_PERCENTAGE;
		_material.SetFloat("_Cutoff", 1.0f - percentage);
		if(TransitionColors.Length >0) {
			// With 3 colors at 75%, (1−0.75)×2 = 0.5 rounds to even, giving index 0; at 0% it
			// gives index 2.
			_material.SetColor("_Color",TransitionColors[Mathf.RoundToInt((1.0f - percentage)* (TransitionColors.Length -1))]);
		}
    }

    public void Reset() {
        if(!_initialized) {
            return;
        }
        // The field is set directly, so the bar jumps to empty without a tween.
        healthPercentage = 0;
        UpdateBar(healthPercentage);
    }
}
