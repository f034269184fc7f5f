// Stand-in for StrangeIoC: a context's injection binder, which also sees the bindings shared by every context.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class CrossContextInjectionBinder : InjectionBinder, ICrossContextInjectionBinder
	{
		/// <summary>The binder shared by every context (kept by the first context).</summary>
		public IInjectionBinder CrossContextBinder { get; set; }

		internal override InjectionBinding Find(Type key, object name)
		{
			InjectionBinding binding = base.Find(key, name);
			InjectionBinder shared = CrossContextBinder as InjectionBinder;
			if (binding == null && shared != null)
			{
				binding = shared.Find(key, name);
			}
			return binding;
		}

		internal override bool Unbind(Type key, object name)
		{
			if (base.Unbind(key, name))
			{
				return true;
			}
			InjectionBinder shared = CrossContextBinder as InjectionBinder;
			return shared != null && shared.Unbind(key, name);
		}
	}
}
