// Engine stand-in: the device's description; this player has no graphics device, so the graphics values are those of none.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which reports the real device, every graphics value is fixed to that of a
	/// missing device (zero, false or a null-device name), while host values come from .NET.
	/// </summary>
	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceModel { get { return "PC"; } }
		/// <summary>The same on every run on this machine: a hash of its name and the user's.</summary>
		public static string deviceUniqueIdentifier
		{
			// Unity derives this from hardware; here it is the lowercase SHA-1 hex of machine
			// name, "/" and user name, so renaming either or changing accounts gives a new value.
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
		}
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }

		public static int graphicsDeviceID { get { return 0; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static bool supports3DTextures { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static int supportedRenderTargetCount { get { return 1; } }
		public static bool supportsVertexPrograms { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return false; }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
	}
}
