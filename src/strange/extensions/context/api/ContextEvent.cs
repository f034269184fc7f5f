namespace strange.extensions.context.api
{
	/// <summary>
	/// Only member; it signals that the root context is ready to launch.
	/// </summary>
	public enum ContextEvent
	{
		/// <summary>
		/// Fired when the root IContext component is initialized and ready to launch.
		/// 
		/// The value is only defined within the IContext's dispatcher and denotes to the initial container
		/// that the full context is now available for launching
		/// </summary>
		START
	}
}
