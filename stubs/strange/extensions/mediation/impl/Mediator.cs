// Stand-in for StrangeIoC: Mediator, added beside a view, injected, then told OnRegister / OnRemove.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class Mediator : MonoBehaviour
	{
		internal bool registered;
		private bool removed;

		/// <summary>Called once injected (its view property holds the view).</summary>
		public virtual void OnRegister()
		{
		}

		/// <summary>Called once when the view's object is destroyed.</summary>
		public virtual void OnRemove()
		{
		}

		protected virtual void OnDestroy()
		{
			Remove();
		}

		internal void Remove()
		{
			if (!registered || removed)
			{
				return;
			}
			removed = true;
			OnRemove();
		}
	}
}
