/*
 * Pulses the required iGUIImage's opacity from global time, so every instance with the same Speed
 * pulses in step.
 */
using UnityEngine;
using iGUI;

[RequireComponent(typeof(iGUIImage))]
public class VFXPulseOpacity : MonoBehaviour
{
    public float Speed = 1f;
    public float MaxOpacity = 1f;
    public float MinOpacity = 0f;

    iGUIImage _myImage;
    float _timer = 0f;
	// Use this for initialization
	void Start ()
    {
        _myImage = GetComponent<iGUIImage>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (_myImage == null || !_myImage.enabled)
        {
            return;
        }

        // |sin| runs from 0 to 1 and is then clamped. With Speed 1 and MinOpacity 0.2, t=0 gives
        // 0.2 and t≈1.57 gives 1.
        float z = Mathf.Clamp(Mathf.Abs(Mathf.Sin(Time.time * Speed) ), MinOpacity, MaxOpacity);

        _myImage.setOpacity(z);
	}
}
