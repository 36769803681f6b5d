/*
 * Moves a child under a new parent while keeping its local position, rotation and scale values.
 * The child therefore keeps the same offset relative to its new parent.
 */
using UnityEngine;

public class TransformUtil
{
	public static void Reparent(Transform parent, Transform child)
	{
		Vector3 localPosition = child.localPosition;
		Quaternion localRotation = child.localRotation;
		Vector3 localScale = child.localScale;
		child.parent = parent;
		child.localPosition = localPosition;
		child.localRotation = localRotation;
		child.localScale = localScale;
	}
}
