// Engine stand-in: Unity's Animator, keeping its parameters, layer weights and its state: the state last
// played, or the state its controller's transitions lead to as its parameters and time change (nothing is animated).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
		private readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
		private AnimatorStateInfo m_State;
		private RuntimeAnimatorController m_Controller;
		private string m_StateName;
		private float m_StateTime;

		public float speed { get; set; } = 1f;
		public int layerCount { get; set; } = 1;

		/// <summary>The state machine followed; setting it enters its default state at the next update.</summary>
		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set { m_Controller = value; m_StateName = null; }
		}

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

		/// <summary>The value set, else the controller's default.</summary>
		private T Get<T>(int id)
		{
			object v;
			if (!m_Parameters.TryGetValue(id, out v) && m_Controller != null) m_Controller.defaults.TryGetValue(id, out v);
			return v is T ? (T)v : default(T);
		}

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
		/// <summary>The controller's states are those of the base layer, so only "Base Layer" has an index.</summary>
		public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }

		/// <summary>As in Unity, an Animator whose object is deactivated forgets its parameters and state: it starts over from the default state.</summary>
		internal void Reset() { m_Parameters.Clear(); m_StateName = null; }

		/// <summary>
		/// Enters the state: a name without a layer ("Idle") is taken in the base layer ("Base Layer.Idle").
		/// </summary>
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			string fullName = stateName.Contains(".") ? stateName : "Base Layer." + stateName;
			m_StateName = shortName;
			m_StateTime = normalizedTime * Length(shortName);
			m_State = new AnimatorStateInfo(StringToHash(fullName), StringToHash(shortName), normalizedTime);
		}

		public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }

		/// <summary>The state entered last, by Play, CrossFade or the controller (no state before that).</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (m_StateName == null && m_Controller != null) Play(m_Controller.defaultState);
			return m_State;
		}

		private float Length(string state)
		{
			RuntimeAnimatorController.State s;
			return m_Controller != null && m_Controller.states.TryGetValue(state, out s) && s.length > 0f ? s.length : 1f;
		}

		/// <summary>
		/// One frame of the controller: the state's time moves on, then the first transition out of it (or
		/// out of any state, to another) whose exit time has come and whose conditions hold is taken,
		/// using up the triggers it tested.
		/// </summary>
		internal void Tick(float deltaTime)
		{
			if (m_Controller == null) return;
			if (m_StateName == null) Play(m_Controller.defaultState);
			else m_StateTime += deltaTime * speed;
			float normalizedTime = m_StateTime / Length(m_StateName);
			foreach (RuntimeAnimatorController.Transition t in m_Controller.transitions)
			{
				bool fromAny = t.from == RuntimeAnimatorController.AnyState;
				if (fromAny ? t.to == m_StateName : t.from != m_StateName) continue;
				if (t.exitTime.HasValue && normalizedTime < t.exitTime.Value) continue;
				if (!t.conditions.TrueForAll(Holds)) continue;
				foreach (RuntimeAnimatorController.Condition c in t.conditions)
					if (m_Controller.triggers.Contains(c.parameter)) m_Parameters[c.parameter] = false;
				Play(t.to);
				return;
			}
			m_State = new AnimatorStateInfo(m_State.nameHash, StringToHash(m_StateName), normalizedTime);
		}

		private bool Holds(RuntimeAnimatorController.Condition c)
		{
			object v;
			if (!m_Parameters.TryGetValue(c.parameter, out v)) m_Controller.defaults.TryGetValue(c.parameter, out v);
			float number = v is bool b ? (b ? 1f : 0f) : v is int i ? i : v is float f ? f : 0f;
			switch (c.mode)
			{
				case "If": return number != 0f;
				case "IfNot": return number == 0f;
				case "Greater": return number > c.threshold;
				case "Less": return number < c.threshold;
				case "Equals": return number == c.threshold;
				case "NotEqual": return number != c.threshold;
				default: return false;
			}
		}

		/// <summary>The engine's animation update, once a frame after Update: each active Animator follows its controller.</summary>
		internal static void UpdateAll(float deltaTime)
		{
			foreach (GameObject go in Scene.Objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Animator a && a.enabled && !a.destroyed) a.Tick(deltaTime);
		}
	}
}
