using System;

/// @file Binding.cs
/// @ingroup Framework
namespace NimbleJect
{
	/// <summary>
	/// One binding: the type asked for, under a name, and the class made for it, in its scope.
	/// </summary>
	public class Binding
	{
		public Binding(Type type)
		{
			Type = type;
			Implementation = type;
		}

		public Type Type { get; private set; }

		public Type Implementation { get; set; }

		/// <summary>
		/// Null for the unnamed binding; a named binding is only given when that name is asked for.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// SINGLETON unless In says otherwise.
		/// </summary>
		public Scope Scope { get; set; }

		/// <summary>
		/// For a component: the name of the scene object that holds it.
		/// </summary>
		public string ObjectName { get; set; }

		/// <summary>
		/// Of two bindings of one type and name, the one of higher rank holds; on equal rank the later.
		/// </summary>
		public int Rank { get; set; }
	}
}
