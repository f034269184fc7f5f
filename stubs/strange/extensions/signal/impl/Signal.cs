// Stand-in for StrangeIoC: signals with 0, 1 or 2 payload values; listeners run first, then the commands bound to the signal.
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;

namespace strange.extensions.signal.impl
{
	/// <summary>What every signal shares: its listeners and the command bindings hooked on it.</summary>
	public abstract class BaseSignal
	{
		private readonly List<Delegate> listeners = new List<Delegate>();
		internal readonly List<SignalCommandBinding> commandBindings = new List<SignalCommandBinding>();

		internal void Add(Delegate callback)
		{
			if (callback != null && !listeners.Contains(callback))
			{
				listeners.Add(callback);
			}
		}

		internal void Remove(Delegate callback)
		{
			listeners.Remove(callback);
		}

		/// <summary>
		/// Calls the listeners in the order added (one removed meanwhile is skipped), then runs the bound
		/// commands with the payload. Exceptions are not caught.
		/// </summary>
		internal void Send(Action<Delegate> call, Type[] types, object[] values)
		{
			foreach (Delegate listener in listeners.ToArray())
			{
				if (listeners.Contains(listener))
				{
					call(listener);
				}
			}
			foreach (SignalCommandBinding binding in commandBindings.ToArray())
			{
				if (commandBindings.Contains(binding))
				{
					binding.Run(types, values);
				}
			}
		}
	}

	public class Signal : BaseSignal
	{
		private static readonly Type[] noTypes = new Type[0];
		private static readonly object[] noValues = new object[0];

		public void AddListener(Action callback)
		{
			Add(callback);
		}

		public void RemoveListener(Action callback)
		{
			Remove(callback);
		}

		public void Dispatch()
		{
			Send(listener => ((Action)listener)(), noTypes, noValues);
		}
	}

	public class Signal<T> : BaseSignal
	{
		public void AddListener(Action<T> callback)
		{
			Add(callback);
		}

		public void RemoveListener(Action<T> callback)
		{
			Remove(callback);
		}

		public void Dispatch(T type1)
		{
			Send(listener => ((Action<T>)listener)(type1), new Type[] { typeof(T) }, new object[] { type1 });
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		public void AddListener(Action<T, U> callback)
		{
			Add(callback);
		}

		public void RemoveListener(Action<T, U> callback)
		{
			Remove(callback);
		}

		public void Dispatch(T type1, U type2)
		{
			Send(listener => ((Action<T, U>)listener)(type1, type2), new Type[] { typeof(T), typeof(U) }, new object[] { type1, type2 });
		}
	}
}
