// Stand-in for StrangeIoC: one injection binding (type, name, what it gives, own or shared).
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectionBinding : IInjectionBinding
	{
		/// <summary>The binder Bind was called on: it makes and injects this binding's instances, even once shared.</summary>
		internal readonly InjectionBinder maker;
		/// <summary>The binder whose table holds this binding (the maker, or the shared binder).</summary>
		internal InjectionBinder holder;
		internal readonly Type key;
		internal object name;

		private Type concrete;
		private InjectionBindingType type = InjectionBindingType.DEFAULT;
		private object value;
		private bool made;

		internal InjectionBinding(InjectionBinder maker, Type key)
		{
			this.maker = maker;
			this.key = key;
			concrete = key;
		}

		public IInjectionBinding To<T>()
		{
			concrete = typeof(T);
			return this;
		}

		internal IInjectionBinding To(Type t)
		{
			concrete = t;
			return this;
		}

		public IInjectionBinding ToSingleton()
		{
			type = InjectionBindingType.SINGLETON;
			return this;
		}

		public IInjectionBinding ToValue(object o)
		{
			type = InjectionBindingType.VALUE;
			value = o;
			return this;
		}

		public IInjectionBinding ToName(object n)
		{
			InjectionBinder table = holder;
			table.Remove(this);
			name = n;
			table.Put(this);
			return this;
		}

		public IInjectionBinding CrossContext()
		{
			CrossContextInjectionBinder own = maker as CrossContextInjectionBinder;
			InjectionBinder shared = own == null ? null : own.CrossContextBinder as InjectionBinder;
			if (shared != null && holder != shared)
			{
				holder.Remove(this);
				shared.Put(this);
			}
			return this;
		}

		internal object GetValue()
		{
			switch (type)
			{
				case InjectionBindingType.VALUE:
					return value;
				case InjectionBindingType.SINGLETON:
					if (!made)
					{
						// Kept before injection, so an instance that (indirectly) injects itself gets this one.
						value = InjectionBinder.Construct(concrete);
						made = true;
						maker.Inject(value, null);
					}
					return value;
				default:
					return maker.Create(concrete, null);
			}
		}
	}
}
