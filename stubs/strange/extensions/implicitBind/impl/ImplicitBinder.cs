// Stand-in for StrangeIoC: the implicit binder, which binds [Implements] classes found by namespace.
using System;
using System.Reflection;
using strange.extensions.implicitBind.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace strange.extensions.implicitBind.impl
{
	public class ImplicitBinder : IImplicitBinder
	{
		private readonly InjectionBinder injectionBinder;

		internal ImplicitBinder(InjectionBinder injectionBinder, Assembly assembly)
		{
			this.injectionBinder = injectionBinder;
			Assembly = assembly;
		}

		/// <summary>The assembly searched (the context's own).</summary>
		public Assembly Assembly { get; set; }

		/// <summary>
		/// Each class under one of the namespaces (or their sub-namespaces) marked [Implements(typeof(I), scope)]
		/// gets I bound to it as a singleton, shared when CROSS_CONTEXT, unless I is already bound
		/// (in this context or the shared binder).
		/// </summary>
		public void ScanForAnnotatedClasses(string[] usingNamespaces)
		{
			foreach (Type type in Assembly.GetTypes())
			{
				if (!type.IsClass || type.IsAbstract || !InNamespaces(type.Namespace, usingNamespaces))
				{
					continue;
				}
				foreach (Implements implements in type.GetCustomAttributes(typeof(Implements), false))
				{
					Type key = implements.DefaultInterface ?? type;
					if (injectionBinder.Find(key, null) != null)
					{
						continue;
					}
					IInjectionBinding binding = injectionBinder.Bind(key).To(type).ToSingleton();
					if (implements.Scope == InjectionBindingScope.CROSS_CONTEXT)
					{
						binding.CrossContext();
					}
				}
			}
		}

		private static bool InNamespaces(string ns, string[] usingNamespaces)
		{
			if (ns == null)
			{
				return false;
			}
			foreach (string root in usingNamespaces)
			{
				if (ns == root || ns.StartsWith(root + ".", StringComparison.Ordinal))
				{
					return true;
				}
			}
			return false;
		}
	}
}
