// Stand-in for StrangeIoC: the signal command binder (a signal's dispatch runs its bound commands) and its bindings.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
	public class SignalCommandBinder : ICommandBinder
	{
		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		private readonly List<SignalCommandBinding> bindings = new List<SignalCommandBinding>();

		/// <summary>
		/// The binding of signal type T: its instance is taken from the injection binder (bound there
		/// as a singleton of this context first if nothing is bound), so bind a shared signal before this.
		/// </summary>
		public ICommandBinding Bind<T>()
		{
			InjectionBinder binder = (InjectionBinder)injectionBinder;
			if (binder.Find(typeof(T), null) == null)
			{
				binder.Bind(typeof(T)).ToSingleton();
			}
			BaseSignal signal = binder.GetInstance(typeof(T), null, null) as BaseSignal;
			if (signal == null)
			{
				throw new InvalidOperationException("StrangeIoC stand-in: " + typeof(T).Name + " is not a signal.");
			}

			foreach (SignalCommandBinding existing in bindings)
			{
				if (existing.signal == signal)
				{
					return existing;
				}
			}
			SignalCommandBinding binding = new SignalCommandBinding(this, signal);
			bindings.Add(binding);
			signal.commandBindings.Add(binding);
			return binding;
		}

		internal void Unbind(SignalCommandBinding binding)
		{
			bindings.Remove(binding);
			binding.signal.commandBindings.Remove(binding);
		}

		/// <summary>Unhooks every binding (its context is gone; shared signals live on).</summary>
		internal void UnbindAll()
		{
			foreach (SignalCommandBinding binding in bindings.ToArray())
			{
				Unbind(binding);
			}
		}

		/// <summary>A new command of that type, injected; the payload values are injectable by their types.</summary>
		internal Command Make(Type commandType, IList<KeyValuePair<Type, object>> payload)
		{
			return (Command)((InjectionBinder)injectionBinder).Create(commandType, payload);
		}
	}

	public class SignalCommandBinding : ICommandBinding
	{
		private readonly SignalCommandBinder binder;
		internal readonly BaseSignal signal;
		private readonly List<Type> commands = new List<Type>();
		private bool once;
		private bool inSequence;

		internal SignalCommandBinding(SignalCommandBinder binder, BaseSignal signal)
		{
			this.binder = binder;
			this.signal = signal;
		}

		public ICommandBinding To<T>()
		{
			commands.Add(typeof(T));
			return this;
		}

		public ICommandBinding Once()
		{
			once = true;
			return this;
		}

		public ICommandBinding InSequence()
		{
			inSequence = true;
			return this;
		}

		/// <summary>
		/// One dispatch: every command at once, or, in sequence, each when the previous ended (each
		/// dispatch has its own run). A Once binding is dropped before its commands run.
		/// </summary>
		internal void Run(Type[] types, object[] values)
		{
			if (once)
			{
				binder.Unbind(this);
			}
			List<KeyValuePair<Type, object>> payload = new List<KeyValuePair<Type, object>>();
			for (int i = 0; i < types.Length; i++)
			{
				payload.Add(new KeyValuePair<Type, object>(types[i], values[i]));
			}
			Type[] toRun = commands.ToArray();

			if (!inSequence)
			{
				foreach (Type commandType in toRun)
				{
					binder.Make(commandType, payload).Run(null);
				}
				return;
			}

			int next = 0;
			Action runNext = null;
			runNext = () =>
			{
				if (next < toRun.Length)
				{
					binder.Make(toRun[next++], payload).Run(runNext);
				}
			};
			runNext();
		}
	}
}
