namespace strange.extensions.context.api
{
	/// <summary>
	/// Keys used instead of types to inject framework objects; a binding made under a key must be
	/// requested under that same key.
	/// </summary>
	public enum ContextKeys
	{
		/// <summary>
		/// Injection binding key for Context.
		/// 
		/// A very common key, useful if you need to deposit Context somewhere (like a CommandBinder)
		/// and then access it within a Command.
		/// </summary>
		CONTEXT,

		/// <summary>
		/// Injection binding key for ContextView
		/// 
		/// A very common key, useful if you need to deposit ContextView somewhere (like a CommandBinder)
		/// and then access it within a Command.
		/// </summary>
		CONTEXT_VIEW,

		/// <summary>
		/// General key for Injection binding the local Context Dispatcher
		/// 
		/// Allows customization when overriding Context and inserting a CustomDispatcher.
		/// </summary>
		CONTEXT_DISPATCHER,

		/// <summary>
		/// Injection binding key for the cross-context dispatcher
		/// </summary>
		CROSS_CONTEXT_DISPATCHER
	}
}
