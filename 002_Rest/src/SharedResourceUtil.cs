/*
 * Holds a serialized array of Unity object references on a GameObject.
 */
using UnityEngine;

public class SharedResourceUtil : MonoBehaviour, ILoggable
{
	public UnityEngine.Object[] References;
}
