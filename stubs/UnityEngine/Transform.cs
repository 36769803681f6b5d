// Engine stand-in: position, rotation, scale and the parent/child hierarchy of a GameObject.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each transform stores only local values and works out world position, rotation and scale on
	/// each read by walking up the parents; the children list is kept in step with the parent link
	/// by SetParent.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPositionValue;
		Quaternion localRotationValue = Rotations.Identity;
		Vector3 localScaleValue = new Vector3(1f, 1f, 1f);

		internal Transform() { }

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

		/// <summary>Setting the parent keeps the world position, rotation and scale, as the engine does.</summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		/// <summary>
		/// Internal here, where Unity's SetParent is public.
		/// </summary>
		internal void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (ReferenceEquals(newParent, parentTransform)) return;
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				localScaleValue = newParent == null ? worldScale : Rotations.Divide(worldScale, newParent.lossyScale);
			}
			Scene.UpdateActive(gameObject);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
			set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotationValue : Rotations.Mul(parentTransform.rotation, localRotationValue); }
			set { localRotationValue = parentTransform == null ? value : Rotations.Mul(Rotations.Inverse(parentTransform.rotation), value); }
		}
		public Vector3 lossyScale { get { return parentTransform == null ? localScaleValue : Rotations.Scale(parentTransform.lossyScale, localScaleValue); } }

		public Vector3 right { get { return Rotations.Rotate(rotation, new Vector3(1f, 0f, 0f)); } }
		public Vector3 up { get { return Rotations.Rotate(rotation, new Vector3(0f, 1f, 0f)); } }
		public Vector3 forward { get { return Rotations.Rotate(rotation, new Vector3(0f, 0f, 1f)); } }

		public Vector3 TransformPoint(Vector3 point) { return Rotations.Add(position, Rotations.Rotate(rotation, Rotations.Scale(lossyScale, point))); }
		public Vector3 InverseTransformPoint(Vector3 point) { return Rotations.Divide(Rotations.Rotate(Rotations.Inverse(rotation), Rotations.Sub(point, position)), lossyScale); }
		public Vector3 TransformDirection(Vector3 direction) { return Rotations.Rotate(rotation, direction); }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Translate(Vector3 translation, Space relativeTo) { position = Rotations.Add(position, relativeTo == Space.Self ? TransformDirection(translation) : translation); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotationValue = Rotations.Mul(localRotationValue, Rotations.Euler(new Vector3(xAngle, yAngle, zAngle))); }
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Rotations.AngleAxis(angle, relativeTo == Space.Self ? axis : Rotations.Rotate(Rotations.Inverse(rotation), axis));
			localRotationValue = Rotations.Mul(localRotationValue, q);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Rotations.AngleAxis(angle, axis);
			position = Rotations.Add(point, Rotations.Rotate(q, Rotations.Sub(position, point)));
			rotation = Rotations.Mul(q, rotation);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, new Vector3(0f, 1f, 0f)); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Rotations.LookRotation(Rotations.Sub(worldPosition, position), worldUp); }

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException, where Unity throws
		/// a UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public bool IsChildOf(Transform other) { for (Transform t = this; t != null; t = t.parentTransform) if (ReferenceEquals(t, other)) return true; return false; }

		/// <summary>The child at a path of names ("Child/Grandchild") below this transform.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		/// <summary>Walks the children by index, as the engine does.</summary>
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}
	}
}
