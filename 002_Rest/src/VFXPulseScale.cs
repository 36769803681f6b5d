/*
 * Pulses the required iGUIImage's uniform scale from its own accumulated timer, which the Timer
 * property lets other code read or reset.
 */
using UnityEngine;
using iGUI;

[RequireComponent(typeof(iGUIImage))]
public class VFXPulseScale : MonoBehaviour 
{
    public float Speed = 1f;
    public float MaxScale = 1.5f;
    public float MinScale = 0.75f;
    public float ScaleOffset = 1.5f;


    iGUIImage _myImage;
    float _timer = 0f;

    public float Timer
    {
        get { return _timer; }
        set { _timer = value; }
    }

	// Use this for initialization
	void Start ()
    {
        _myImage = GetComponent<iGUIImage>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(_myImage == null || _myImage.enabled == false)
        {
            return;
        }

        _timer += Time.deltaTime * Speed;
        // |sin| plus ScaleOffset is clamped. With the defaults, 0 + 1.5 and 1 + 1.5 both clamp to
        // MaxScale 1.5, so the scale holds at 1.5.
        float z = Mathf.Clamp(Mathf.Abs(Mathf.Sin(_timer)) + ScaleOffset, MinScale, MaxScale);

        _myImage.setScale(new Vector2(z, z));
	}
}
