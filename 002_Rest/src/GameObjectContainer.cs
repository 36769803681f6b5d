/*
 * Component that only holds an object array and one object reference.
 */
using UnityEngine;

public class GameObjectContainer : MonoBehaviour
{
    public GameObject[] relevantObjects;
    public GameObject singleObject;

    private void Start()
    {
    }
}
