using strange.extensions.mediation.api;

namespace strange.extensions.context.api
{
	/// <summary>
	/// A ContextView is a View component which describes a context to the root context.
	/// 
	/// A ContextView represents the extent of a Context's influence. Any View GameObject placed beneath will be
	/// triggered for auto-mapping by the Context.
	/// 
	/// The default usage inserts a MonoBehaviour into the scene, and then itself into the context, by
	/// "new RootContext(contextView)".
	/// </summary>
	public interface IContextView : IView
	{
		/// <summary>
		/// The Context whose extent this view marks. Both get and set are part of the contract.
		/// </summary>
		IContext context
		{
			get;
			set;
		}

	}
}
