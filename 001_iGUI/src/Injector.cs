using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NimbleJect;

/// @file Injector.cs
/// @ingroup Framework
/// <summary>
/// The dependency injector. The program's start makes one from its modules,
/// <c>new Injector(new BootModule())</c>, which becomes Instance. It makes each bound class in its
/// scope, fills its [Inject] fields (on the class and its bases, private ones too) and then runs its
/// [PostConstruct] methods. A class asked for and not bound is made once and kept, as a binding
/// without In would be; IInjector and IInstantiator give the injector itself, an IProvider&lt;T&gt;
/// a provider of T. A component is made on a scene object (Injector.Components.cs).
/// </summary>
public partial class Injector : IInjector, IInstantiator, IBinder
{
	public static Injector Instance { get; private set; }

	private readonly List<Binding> _bindings = new List<Binding>();
	private readonly Dictionary<Tuple<Type, string>, Binding> _bindingsByKey = new Dictionary<Tuple<Type, string>, Binding>();
	/// <summary>
	/// Singletons by the class made and the scene object that holds it.
	/// </summary>
	private readonly Dictionary<Tuple<Type, string>, object> _singletons = new Dictionary<Tuple<Type, string>, object>();
	/// <summary>
	/// Every object made since the start or the last reset.
	/// </summary>
	private readonly List<object> _instances = new List<object>();
	private EventHandler<OnInstantiateArgs> _onInstantiate;

	/// <summary>
	/// Takes the bindings of the modules, becomes Instance and makes the EAGER_SINGLETON bindings.
	/// </summary>
	public Injector(params IModule[] modules)
	{
		Instance = this;
		foreach (IModule module in modules)
		{
			module.Configure(this);
		}
		foreach (Binding binding in _bindings)
		{
			Tuple<Type, string> key = Tuple.Create(binding.Type, binding.Name);
			Binding held;
			if (!_bindingsByKey.TryGetValue(key, out held) || binding.Rank >= held.Rank)
			{
				_bindingsByKey[key] = binding;
			}
		}
		MakeEagerSingletons();
	}

	public BindingBuilder<T> Bind<T>()
	{
		Binding binding = new Binding(typeof(T));
		_bindings.Add(binding);
		return new BindingBuilder<T>(binding);
	}

	public T Get<T>(string name = null, string objectName = null)
	{
		return (T)Get(typeof(T), name, objectName);
	}

	public object Get(Type type, string name = null, string objectName = null)
	{
		Binding binding;
		if (!_bindingsByKey.TryGetValue(Tuple.Create(type, name), out binding))
		{
			if (type == typeof(IInjector) || type == typeof(IInstantiator) || type == typeof(Injector))
			{
				return this;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IProvider<>))
			{
				return Activator.CreateInstance(typeof(Provider<>).MakeGenericType(type.GetGenericArguments()), this);
			}
			if (name != null)
			{
				throw new InvalidOperationException("No binding of " + type + " named " + name);
			}
			// An interface or abstract class nothing is bound to is absent: callers such as
			// NotificationManager check for null where a platform binds no plugin.
			if (type.IsInterface || type.IsAbstract)
			{
				return null;
			}
			binding = new Binding(type);
			_bindingsByKey[Tuple.Create(type, name)] = binding;
		}
		return Resolve(binding, objectName ?? binding.ObjectName);
	}

	public void Inject(object target)
	{
		List<Type> types = new List<Type>();
		for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
		{
			types.Insert(0, type);
		}
		const BindingFlags declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		foreach (Type type in types)
		{
			foreach (FieldInfo field in type.GetFields(declared))
			{
				if (field.IsDefined(typeof(InjectAttribute), false))
				{
					field.SetValue(target, Get(field.FieldType));
				}
			}
		}
		foreach (Type type in types)
		{
			foreach (MethodInfo method in type.GetMethods(declared))
			{
				if (method.IsDefined(typeof(PostConstructAttribute), false))
				{
					Call(() => method.Invoke(target, null));
				}
			}
		}
	}

	public T New<T>(string objectName = null) where T : new()
	{
		return (T)New(typeof(T), objectName);
	}

	/// <summary>
	/// Always a new object; a component on a new scene object named objectName.
	/// </summary>
	public object New(Type type, string objectName = null)
	{
		return Make(type, objectName, false, null);
	}

	/// <summary>
	/// The handler hears of each object made from now on, and at once of those made since the start
	/// or the last reset, so a late subscriber misses none.
	/// </summary>
	public void Subscribe(EventHandler<OnInstantiateArgs> handler)
	{
		_onInstantiate += handler;
		foreach (object instance in _instances.ToArray())
		{
			if (!IsDestroyed(instance))
			{
				handler(this, new OnInstantiateArgs(instance));
			}
		}
	}

	public void Unsubscribe(EventHandler<OnInstantiateArgs> handler)
	{
		_onInstantiate -= handler;
	}

	public void AssertConcrete<T>(bool invert = false)
	{
		AssertConcrete(typeof(T), invert);
	}

	/// <summary>
	/// Throws unless type is a class that can be made; with invert, unless it cannot.
	/// </summary>
	public void AssertConcrete(Type type, bool invert = false)
	{
		bool concrete = !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters;
		if (concrete == invert)
		{
			throw new InvalidOperationException(type + (invert ? " is concrete" : " is not a concrete class"));
		}
	}

	/// <summary>
	/// When a reset starts the injector lets go of its singletons and of the objects it made, so that
	/// from then on every binding makes new ones; when it ends the EAGER_SINGLETON bindings are made
	/// again, as at the start.
	/// </summary>
	public void SetResetInProgress(bool value)
	{
		if (value)
		{
			_singletons.Clear();
			_instances.Clear();
		}
		else
		{
			MakeEagerSingletons();
		}
	}

	private void MakeEagerSingletons()
	{
		foreach (Binding binding in new List<Binding>(_bindingsByKey.Values))
		{
			if (binding.Scope == Scope.EAGER_SINGLETON)
			{
				Resolve(binding, binding.ObjectName);
			}
		}
	}

	private object Resolve(Binding binding, string objectName)
	{
		if (binding.Scope == Scope.PROTOTYPE)
		{
			return Make(binding.Implementation, objectName, true, null);
		}
		Tuple<Type, string> key = Tuple.Create(binding.Implementation, objectName);
		object instance;
		if (_singletons.TryGetValue(key, out instance) && !IsDestroyed(instance))
		{
			return instance;
		}
		return Make(binding.Implementation, objectName, true, key);
	}

	private object Make(Type type, string objectName, bool findObject, Tuple<Type, string> singletonKey)
	{
		AssertConcrete(type);
		object instance = null;
		if (typeof(UnityEngine.Component).IsAssignableFrom(type))
		{
			MakeComponent(type, objectName, findObject, ref instance);
			if (instance == null)
			{
				throw new InvalidOperationException("No engine to add the component " + type + " to a scene object");
			}
		}
		else
		{
			instance = Call(() => Activator.CreateInstance(type, true));
		}
		// Kept before its fields are filled, so that a cycle of [Inject] fields comes back to it.
		if (singletonKey != null)
		{
			_singletons[singletonKey] = instance;
		}
		Inject(instance);
		_instances.Add(instance);
		if (_onInstantiate != null)
		{
			_onInstantiate(this, new OnInstantiateArgs(instance));
		}
		return instance;
	}

	/// <summary>
	/// Makes a component of type: with findObject, the scene's component of type (without an object
	/// name) or the one on the scene object named objectName, the object created if missing and the
	/// component added if it has none; else on a new scene object named objectName.
	/// </summary>
	partial void MakeComponent(Type type, string objectName, bool findObject, ref object component);

	/// <summary>
	/// True for an engine object that has been destroyed.
	/// </summary>
	private static bool IsDestroyed(object instance)
	{
		UnityEngine.Object engineObject = instance as UnityEngine.Object;
		return !ReferenceEquals(engineObject, null) && engineObject == null;
	}

	/// <summary>
	/// Runs a reflected call, throwing what the called code threw.
	/// </summary>
	private static object Call(Func<object> call)
	{
		try
		{
			return call();
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
	}
}
