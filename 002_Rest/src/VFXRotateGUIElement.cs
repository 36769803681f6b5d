using UnityEngine;
using iGUI;

public class VFXRotateGUIElement : MonoBehaviour 
{
    public iGUIElement Target;

    public float Speed = 1f;
	// Use this for initialization
	void Start () 
    {
        if(Target == null )
        {
            Target = gameObject.GetComponent<iGUIElement>();
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Target == null || !Target.enabled )
        {
            return;
        }
        // Speed counts full turns per second; 1 means 360 degrees each second.
        Target.setRotation(Target.rotation + (360f * Speed) * Time.deltaTime);
	}
}
