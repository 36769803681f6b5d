/// @file Module.cs
/// @ingroup Framework
namespace NimbleJect
{
	/// <summary>
	/// A set of bindings: a module binds its classes in Configure and installs other modules.
	/// </summary>
	public abstract class Module : IModule
	{
		private IBinder _binder;

		public void Configure(IBinder binder)
		{
			_binder = binder;
			Configure();
		}

		/// <summary>
		/// Binds this module's classes and installs its sub-modules.
		/// </summary>
		protected abstract void Configure();

		protected BindingBuilder<T> Bind<T>()
		{
			return _binder.Bind<T>();
		}

		/// <summary>
		/// Adds the bindings of module to the same binder.
		/// </summary>
		protected void Install(IModule module)
		{
			module.Configure(_binder);
		}
	}
}
