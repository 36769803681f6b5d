// Engine stand-in: Unity's Camera, keeping its settings (nothing is rendered).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera() { s_Cameras.Add(this); }

		/// <summary>The first enabled camera tagged MainCamera, or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera camera in s_Cameras)
					if (camera.enabled) return camera;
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

		/// <summary>Takes over the other camera's settings.</summary>
		public void CopyFrom(Camera other)
		{
			fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize;
			nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; depth = other.depth;
			clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; targetTexture = other.targetTexture;
			transparencySortMode = other.transparencySortMode;
		}

		public void Render() { }
		public void RenderWithShader(Shader shader, string replacementTag) { }
	}
}
