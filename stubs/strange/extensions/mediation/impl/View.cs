// Stand-in for StrangeIoC: View, the base of the game's views; it registers with its context to be mediated.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;

namespace strange.extensions.mediation.impl
{
	/// <summary>
	/// Registers with the context of the nearest ContextView above it in its Awake, and again in its
	/// Start (the last try, which falls back to Context.firstContext). A view class that declares its
	/// own Awake or Start hides View's (the engine calls only the most derived one): then the other
	/// one does the work, and if Start is hidden, Awake is the last try.
	/// </summary>
	public class View : MonoBehaviour, IView
	{
		internal bool registered;
		internal bool mediated;
		internal readonly List<Mediator> mediators = new List<Mediator>();

		protected virtual void Awake()
		{
			Context.RegisterView(this, DeclaresBelowView("Start"));
		}

		protected virtual void Start()
		{
			Context.RegisterView(this, true);
		}

		/// <summary>The view's mediators get OnRemove.</summary>
		protected virtual void OnDestroy()
		{
			foreach (Mediator mediator in mediators.ToArray())
			{
				mediator.Remove();
			}
		}

		/// <summary>True when a class between this view's type and View declares a method of that name.</summary>
		private bool DeclaresBelowView(string methodName)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = GetType(); t != null && t != typeof(View); t = t.BaseType)
			{
				if (t.GetMember(methodName, MemberTypes.Method, flags).Length > 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
