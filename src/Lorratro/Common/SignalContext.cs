/*
 * A Strange MVCS context that replaces the default command binder with SignalCommandBinder, so
 * commands can be bound to signals, registers annotated classes found under the "Lorratro"
 * namespace, and dispatches StartSignal after the base Launch has run.
 */
using UnityEngine;

using strange.framework.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using Lorratro.Common.Signals;

namespace Lorratro.Common
{
	public class SignalContext : MVCSContext
	{
		public SignalContext()
			: base()
		{
		}

		public SignalContext(MonoBehaviour view, bool autoStartup)
			: base(view, autoStartup)
		{

		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();

			injectionBinder.Unbind<ICommandBinder>();
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
		}

		public override void Launch()
		{
			base.Launch();
			injectionBinder.GetInstance<StartSignal>().Dispatch();
		}

		protected override void mapBindings()
		{
			implicitBinder.ScanForAnnotatedClasses(new string[] { "Lorratro" });
		}

	}
}
