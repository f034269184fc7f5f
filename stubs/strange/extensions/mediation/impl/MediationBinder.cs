// Stand-in for StrangeIoC: the mediation binder, which adds, injects and registers a view's mediators.
using System;
using System.Collections.Generic;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.impl
{
	public class MediationBinder : IMediationBinder
	{
		private readonly InjectionBinder injectionBinder;
		private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
		private readonly List<Mediator> made = new List<Mediator>();

		internal MediationBinder(InjectionBinder injectionBinder)
		{
			this.injectionBinder = injectionBinder;
		}

		public IMediationBinding Bind<T>()
		{
			MediationBinding binding;
			if (!bindings.TryGetValue(typeof(T), out binding))
			{
				binding = new MediationBinding();
				bindings[typeof(T)] = binding;
			}
			return binding;
		}

		/// <summary>
		/// Once per view: for each mediator type bound to the view's exact type, adds it to the view's
		/// object, injects it (an [Inject] property of the view's type, or a base of it up to View, gets
		/// the view) and calls OnRegister.
		/// </summary>
		internal void Mediate(View view)
		{
			if (view.mediated)
			{
				return;
			}
			view.mediated = true;

			MediationBinding binding;
			if (!bindings.TryGetValue(view.GetType(), out binding))
			{
				return;
			}

			List<KeyValuePair<Type, object>> viewValues = new List<KeyValuePair<Type, object>>();
			for (Type t = view.GetType(); t != null && t != typeof(View).BaseType; t = t.BaseType)
			{
				viewValues.Add(new KeyValuePair<Type, object>(t, view));
			}

			foreach (Type mediatorType in binding.mediators)
			{
				Mediator mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
				injectionBinder.Inject(mediator, viewValues);
				view.mediators.Add(mediator);
				made.Add(mediator);
				mediator.registered = true;
				mediator.OnRegister();
			}
		}

		/// <summary>
		/// OnRemove for every mediator made here and not yet removed (the context is gone). The engine
		/// calls OnDestroy only on objects that were once active, so a view that was mediated while
		/// inactive would otherwise keep its mediator's listeners on shared signals.
		/// </summary>
		internal void RemoveAll()
		{
			foreach (Mediator mediator in made.ToArray())
			{
				mediator.Remove();
			}
			made.Clear();
		}
	}

	public class MediationBinding : IMediationBinding
	{
		internal readonly List<Type> mediators = new List<Type>();

		public IMediationBinding To<T>()
		{
			mediators.Add(typeof(T));
			return this;
		}
	}
}
