// Engine stand-in: Unity's Animator, keeping its parameters, layer weights and the state last played (nothing is animated).
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
		private readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
		private AnimatorStateInfo m_State;

		public float speed { get; set; } = 1f;
		public int layerCount { get; set; } = 1;

		/// <summary>A stable hash of the name (CRC-32 of its UTF-8 bytes).</summary>
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(name ?? string.Empty))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return (int)~crc;
		}

		private T Get<T>(int id) { object v; return m_Parameters.TryGetValue(id, out v) && v is T ? (T)v : default(T); }

		public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Parameters[id] = value; }
		public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
		public bool GetBool(int id) { return Get<bool>(id); }
		public void SetFloat(string name, float value) { m_Parameters[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { m_Parameters[id] = value; }
		public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
		public float GetFloat(int id) { return Get<float>(id); }
		public void SetInteger(string name, int value) { m_Parameters[StringToHash(name)] = value; }
		public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
		public void SetTrigger(string name) { m_Parameters[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { m_Parameters[StringToHash(name)] = false; }

		public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { float w; return m_LayerWeights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f); }

		/// <summary>
		/// Enters the state: a name without a layer ("Idle") is taken in the base layer ("Base Layer.Idle").
		/// </summary>
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			string fullName = stateName.Contains(".") ? stateName : "Base Layer." + stateName;
			m_State = new AnimatorStateInfo(StringToHash(fullName), StringToHash(shortName), normalizedTime);
		}

		public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }

		/// <summary>The state last entered by Play or CrossFade (no state before that).</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return m_State; }
	}
}
