/// @file Provider.cs
/// @ingroup Framework
namespace NimbleJect
{
	/// <summary>
	/// The provider the injector gives to an IProvider&lt;T&gt; field: each Get asks the injector for T.
	/// </summary>
	public class Provider<T> : IProvider<T>
	{
		private readonly IInjector _injector;

		public Provider(IInjector injector)
		{
			_injector = injector;
		}

		public T Get(string name = null, string objectName = null)
		{
			return _injector.Get<T>(name, objectName);
		}
	}
}
