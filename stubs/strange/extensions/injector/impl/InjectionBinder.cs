// Stand-in for StrangeIoC: the injection binder (bindings by type and name, making instances, setting [Inject] properties).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	/// <summary>
	/// Holds bindings keyed by (type, name). Also used alone as the binder shared by every context.
	/// </summary>
	public class InjectionBinder : IInjectionBinder
	{
		private readonly Dictionary<(Type, object), InjectionBinding> bindings = new Dictionary<(Type, object), InjectionBinding>();

		public IInjectionBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		public void Unbind<T>()
		{
			Unbind(typeof(T), null);
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null, null);
		}

		internal InjectionBinding Bind(Type key)
		{
			InjectionBinding binding = new InjectionBinding(this, key);
			Put(binding);
			return binding;
		}

		internal virtual bool Unbind(Type key, object name)
		{
			return bindings.Remove((key, name));
		}

		/// <summary>The binding met by (key, name): this binder's own one (a context binder also looks in the shared one).</summary>
		internal virtual InjectionBinding Find(Type key, object name)
		{
			InjectionBinding binding;
			bindings.TryGetValue((key, name), out binding);
			return binding;
		}

		internal void Put(InjectionBinding binding)
		{
			bindings[(binding.key, binding.name)] = binding;
			binding.holder = this;
		}

		internal void Remove(InjectionBinding binding)
		{
			InjectionBinding held;
			if (bindings.TryGetValue((binding.key, binding.name), out held) && held == binding)
			{
				bindings.Remove((binding.key, binding.name));
			}
		}

		internal void Clear()
		{
			bindings.Clear();
		}

		/// <summary>
		/// The value for (key, name). Unnamed requests are first met by the extras (a signal's payload,
		/// a mediator's view), matched by exact type. Throws when nothing is bound.
		/// </summary>
		internal object GetInstance(Type key, object name, IList<KeyValuePair<Type, object>> extras)
		{
			if (name == null && extras != null)
			{
				foreach (KeyValuePair<Type, object> extra in extras)
				{
					if (extra.Key == key)
					{
						return extra.Value;
					}
				}
			}

			InjectionBinding binding = Find(key, name);
			if (binding == null)
			{
				throw new InvalidOperationException("StrangeIoC stand-in: nothing is bound to " + key.Name
					+ (name == null ? "" : " named " + name) + ".");
			}
			return binding.GetValue();
		}

		/// <summary>Makes a new instance of the type, then injects it.</summary>
		internal object Create(Type type, IList<KeyValuePair<Type, object>> extras)
		{
			object instance = Construct(type);
			Inject(instance, extras);
			return instance;
		}

		internal static object Construct(Type type)
		{
			if (type.IsAbstract || type.IsInterface)
			{
				throw new InvalidOperationException("StrangeIoC stand-in: cannot make an instance of " + type.Name
					+ " (bind it with To<SomeClass>()).");
			}
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Sets every public [Inject] property (inherited ones too, base class first), then calls the
		/// [PostConstruct] methods.
		/// </summary>
		internal void Inject(object target, IList<KeyValuePair<Type, object>> extras)
		{
			List<Type> chain = new List<Type>();
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				chain.Insert(0, t);
			}

			HashSet<MethodInfo> done = new HashSet<MethodInfo>();
			foreach (Type t in chain)
			{
				foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					Inject attribute = (Inject)Attribute.GetCustomAttribute(property, typeof(Inject), true);
					MethodInfo setter = property.GetSetMethod(true);
					if (attribute == null || setter == null || !done.Add(setter.GetBaseDefinition()))
					{
						continue;
					}
					object value = GetInstance(property.PropertyType, attribute.name, extras);
					Invoke(setter, target, new object[] { value });
				}
			}

			foreach (Type t in chain)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (method.GetParameters().Length == 0 && Attribute.IsDefined(method, typeof(PostConstruct), true)
						&& done.Add(method.GetBaseDefinition()))
					{
						Invoke(method, target, null);
					}
				}
			}
		}

		private static void Invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
