// Engine stand-in: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool enabledValue = true;

		/// <summary>Enabling or disabling a script calls its OnEnable/OnDisable; a disabled script gets no Update or OnGUI.</summary>
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour b && gameObject != null && !gameObject.isTemplate) LifeCycle.Refresh(b);
			}
		}

		internal void SetEnabledQuietly(bool value) { enabledValue = value; }

		public bool isActiveAndEnabled { get { return enabledValue && gameObject != null && gameObject.activeInHierarchy; } }
	}
}
