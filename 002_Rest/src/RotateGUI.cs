/*
 * Starts a looping iTween rotation of the attached iGUI element from `from` to `to` when the
 * component starts, applied through setRotation on each tween update.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(iGUI.iGUIElement))]
public class RotateGUI : MonoBehaviour
{
    private iGUI.iGUIElement myElement;
    public bool toggle = false;
    public float from = 0;
    public float to = 360;

    // Use this for initialization
    void Start()
    {
        myElement = GetComponent<iGUI.iGUIElement>();
        Act(myElement, new Hashtable());
    }

    void Update()
    {

    }

    public void Act(iGUI.iGUIElement target, Hashtable ht)
    {
        // Set the initial rotation of the target
        target.setRotation(from);

        // Hashtable.Add throws on a duplicate key, so the passed table must not already contain
        // these keys.
        ht.Add("from", from);
        ht.Add("to", to);
        ht.Add("onUpdate", "setRotation");
        ht.Add("loopType", "loop");

        iTweeniGUI.ValueTo(target.gameObject, ht);

        if (toggle)
        {
            // The swap only affects later Act calls, because the values were already copied into
            // the table above.
            float store = from;
            from = to;
            to = store;
        }
    }
}
