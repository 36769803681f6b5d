// Engine stand-in: Unity's AnimatorStateInfo, the state an Animator is in.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		private readonly int m_ShortNameHash;

		internal AnimatorStateInfo(int nameHash, int shortNameHash, float normalizedTime)
		{
			this.nameHash = nameHash;
			m_ShortNameHash = shortNameHash;
			this.normalizedTime = normalizedTime;
		}

		/// <summary>The hash of the state's full name ("Base Layer.Idle").</summary>
		public int nameHash { get; }
		public float normalizedTime { get; }

		/// <summary>True for the state's full name or its own name.</summary>
		public bool IsName(string name)
		{
			int hash = Animator.StringToHash(name);
			return hash == nameHash || hash == m_ShortNameHash;
		}
	}
}
