// Stand-in for StrangeIoC: Context, the start-up order of a context and the first context, which keeps the shared bindings.
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.impl
{
	public class Context : IContext
	{
		/// <summary>The first context made (null again once it is removed).</summary>
		public static IContext firstContext;

		/// <summary>The root GameObject of the context's ContextView.</summary>
		public object contextView { get; set; }

		internal bool autoStartup;
		internal bool removed;
		/// <summary>The bindings shared by every context: made by the first context, used by the later ones.</summary>
		internal InjectionBinder sharedBinder;

		public Context()
			: this(null, false)
		{
		}

		public Context(object view, bool autoStartup)
		{
			contextView = view;
			this.autoStartup = autoStartup;
			Context first = firstContext as Context;
			if (first == null)
			{
				firstContext = this;
				sharedBinder = new InjectionBinder();
			}
			else
			{
				sharedBinder = first.sharedBinder;
			}
		}

		/// <summary>Core components, mapBindings, postBindings, then Launch if auto-starting.</summary>
		public virtual IContext Start()
		{
			addCoreComponents();
			fetchCoreComponents();
			mapBindings();
			postBindings();
			if (autoStartup)
			{
				Launch();
			}
			return this;
		}

		public virtual void Launch()
		{
		}

		protected virtual void addCoreComponents()
		{
		}

		/// <summary>Reads back the core components bound in addCoreComponents (which a subclass may rebind).</summary>
		internal virtual void fetchCoreComponents()
		{
		}

		protected virtual void mapBindings()
		{
		}

		protected virtual void postBindings()
		{
		}

		/// <summary>
		/// Called when the ContextView is destroyed. Removing the first context clears firstContext and
		/// drops the shared bindings.
		/// </summary>
		public virtual void OnRemove()
		{
			removed = true;
			if (firstContext == this)
			{
				firstContext = null;
				sharedBinder.Clear();
			}
		}

		internal virtual void AddView(View view)
		{
			view.registered = true;
		}

		/// <summary>
		/// A view registers with the context of the nearest ContextView at or above its object. If there
		/// is none (or it has no context yet) it waits for a later try; the last try falls back to the
		/// first context.
		/// </summary>
		internal static void RegisterView(View view, bool lastTry)
		{
			if (view.registered)
			{
				return;
			}
			Context context = null;
			for (Transform t = view.transform; t != null; t = t.parent)
			{
				ContextView root = t.gameObject.GetComponent<ContextView>();
				if (root != null)
				{
					context = root.context as Context;
					break;
				}
			}
			if (context == null || context.removed)
			{
				if (!lastTry)
				{
					return;
				}
				context = firstContext as Context;
				if (context == null)
				{
					return;
				}
			}
			context.AddView(view);
		}
	}
}
