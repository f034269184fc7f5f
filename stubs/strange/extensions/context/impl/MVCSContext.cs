// Stand-in for StrangeIoC: MVCSContext, a context with injection, command, mediation and implicit binders.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.implicitBind.api;
using strange.extensions.implicitBind.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.impl
{
	public class MVCSContext : Context
	{
		public ICrossContextInjectionBinder injectionBinder { get; set; }
		public ICommandBinder commandBinder { get; set; }
		public IMediationBinder mediationBinder { get; set; }
		public IImplicitBinder implicitBinder { get; set; }

		private bool started;
		private readonly List<View> waitingViews = new List<View>();

		public MVCSContext()
			: base()
		{
		}

		/// <summary>contextView becomes the view's GameObject.</summary>
		public MVCSContext(MonoBehaviour view, bool autoMapping)
			: base(view == null ? null : view.gameObject, autoMapping)
		{
		}

		/// <summary>
		/// A new injection binder (seeing the shared bindings) holding itself as IInjectionBinder, the root
		/// GameObject under ContextKeys.CONTEXT_VIEW and ICommandBinder (a SignalCommandBinder singleton);
		/// a mediation binder and an implicit binder (scanning this context's assembly).
		/// </summary>
		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			CrossContextInjectionBinder binder = new CrossContextInjectionBinder();
			binder.CrossContextBinder = sharedBinder;
			injectionBinder = binder;
			binder.Bind<IInjectionBinder>().ToValue(binder);
			binder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
			binder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
			mediationBinder = new MediationBinder(binder);
			implicitBinder = new ImplicitBinder(binder, GetType().Assembly);
		}

		internal override void fetchCoreComponents()
		{
			commandBinder = injectionBinder.GetInstance<ICommandBinder>();
		}

		/// <summary>
		/// The context is started: every view under the root (inactive ones too), children first, and every view that
		/// registered while waiting is mediated, once each. As in the engine, where each view registers
		/// in its own message, an exception while mediating one view is printed (like the engine prints
		/// an exception in a message) and the others are still mediated.
		/// </summary>
		protected override void postBindings()
		{
			base.postBindings();
			started = true;
			GameObject root = contextView as GameObject;
			if (root != null)
			{
				// Children before their parents: a parent view's init reads what its children's set
				// up (PlayerView and EnemyView read their BodyView's).
				View[] views = root.GetComponentsInChildren<View>(true);
				Array.Reverse(views);
				foreach (View view in views)
				{
					if (!view.registered || waitingViews.Contains(view))
					{
						view.registered = true;
						MediateReporting(view);
					}
				}
			}
			View[] waiting = waitingViews.ToArray();
			waitingViews.Clear();
			foreach (View view in waiting)
			{
				if (view != null)
				{
					MediateReporting(view);
				}
			}
		}

		private void MediateReporting(View view)
		{
			try
			{
				((MediationBinder)mediationBinder).Mediate(view);
			}
			catch (Exception e)
			{
				string where = "";
				StackTrace trace = new StackTrace(e, false);
				MethodBase method = trace.FrameCount > 0 ? trace.GetFrame(0).GetMethod() : null;
				if (method != null)
				{
					where = " (at " + (method.DeclaringType != null ? method.DeclaringType.FullName + "." : "") + method.Name + ")";
				}
				UnityEngine.Debug.Log(e.GetType().FullName + ": " + e.Message + where);
			}
		}

		internal override void AddView(View view)
		{
			base.AddView(view);
			if (started)
			{
				((MediationBinder)mediationBinder).Mediate(view);
			}
			else
			{
				waitingViews.Add(view);
			}
		}

		/// <summary>
		/// Also removes this context's mediators (OnRemove) and unhooks its commands from the signals
		/// (shared signals outlive it).
		/// </summary>
		public override void OnRemove()
		{
			base.OnRemove();
			MediationBinder mediation = mediationBinder as MediationBinder;
			if (mediation != null)
			{
				mediation.RemoveAll();
			}
			SignalCommandBinder commands = commandBinder as SignalCommandBinder;
			if (commands != null)
			{
				commands.UnbindAll();
			}
		}
	}
}
