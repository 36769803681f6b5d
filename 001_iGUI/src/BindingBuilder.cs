/// @file BindingBuilder.cs
/// @ingroup Framework
namespace NimbleJect
{
	/// <summary>
	/// Sets up the binding that Bind&lt;T&gt; started.
	/// </summary>
	public class BindingBuilder<T> : IScopedBindingBuilder
	{
		private readonly Binding _binding;

		public BindingBuilder(Binding binding)
		{
			_binding = binding;
		}

		/// <summary>
		/// Makes U for T; with a name, the binding is only given when that name is asked for.
		/// </summary>
		public IScopedBindingBuilder To<U>(string name = null) where U : T
		{
			_binding.Implementation = typeof(U);
			_binding.Name = name;
			return this;
		}

		public IScopedBindingBuilder In(Scope scope)
		{
			_binding.Scope = scope;
			return this;
		}

		public IScopedBindingBuilder Rank(int rank)
		{
			_binding.Rank = rank;
			return this;
		}

		public IScopedBindingBuilder ObjectName(string objectName)
		{
			_binding.ObjectName = objectName;
			return this;
		}
	}
}
