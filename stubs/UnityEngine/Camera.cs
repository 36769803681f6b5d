// Engine stand-in: Unity's Camera, keeping its settings (nothing is rendered).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera() { s_Cameras.Add(this); }

		/// <summary>The first enabled camera in the scene tagged MainCamera, or null.</summary>
		public static Camera main
		{
			get
			{
				s_Cameras.RemoveAll(c => c.destroyed);
				foreach (Camera camera in s_Cameras)
					if (camera.isActiveAndEnabled && !camera.gameObject.isTemplate && camera.CompareTag("MainCamera")) return camera;
				return null;
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		public RenderTexture targetTexture { get; set; }
		public TransparencySortMode transparencySortMode { get; set; }

		/// <summary>Takes over the other camera's settings, its place and its layer.</summary>
		public void CopyFrom(Camera other)
		{
			transform.position = other.transform.position;
			transform.rotation = other.transform.rotation;
			gameObject.layer = other.gameObject.layer;
			fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize;
			nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; depth = other.depth;
			clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; targetTexture = other.targetTexture;
			transparencySortMode = other.transparencySortMode;
		}

		private float PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		private float PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		/// <summary>Half the height and width the view covers at the given distance in front of the camera.</summary>
		private Vector2 HalfExtents(float distance)
		{
			float halfHeight = orthographic ? orthographicSize : distance * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(halfHeight * PixelWidth / PixelHeight, halfHeight);
		}

		/// <summary>Screen pixels (origin bottom left); z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfExtents(local.z);
			return new Vector3((local.x / half.x * 0.5f + 0.5f) * PixelWidth, (local.y / half.y * 0.5f + 0.5f) * PixelHeight, local.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / PixelWidth, position.y / PixelHeight, position.z); }

		/// <summary>The ray from the near plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector2 half = HalfExtents(1f);
			float x = (position.x / PixelWidth * 2f - 1f) * half.x, y = (position.y / PixelHeight * 2f - 1f) * half.y;
			Quaternion rotation = transform.rotation;
			if (orthographic) return new Ray(transform.position + rotation * new Vector3(x, y, nearClipPlane), rotation * Vector3.forward);
			Vector3 direction = rotation * new Vector3(x, y, 1f);
			return new Ray(transform.position + direction * nearClipPlane, direction);
		}

		public void Render() { }
		public void RenderWithShader(Shader shader, string replacementTag) { }
	}
}
