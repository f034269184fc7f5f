// Stand-in for StrangeIoC: ContextView, the scene root that holds a context (views below it register with that context).
using UnityEngine;
using strange.extensions.context.api;

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour, IContextView
	{
		public IContext context { get; set; }

		/// <summary>Destroying the root removes its context (a subclass declaring its own OnDestroy must call this).</summary>
		protected virtual void OnDestroy()
		{
			Context removed = context as Context;
			if (removed != null)
			{
				removed.OnRemove();
			}
		}
	}
}
