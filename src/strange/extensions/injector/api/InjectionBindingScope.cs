namespace strange.extensions.injector.api
{
	/// <summary>
	/// Decides whether a binding is seen by one context or by all of them.
	/// </summary>
	public enum InjectionBindingScope
	{
		/// <summary>
		/// IInjectionBinding with constrained use to a single context
		/// </summary>
		SINGLE_CONTEXT,

		/// <summary>
		/// IInjectionBinding which is shared across all contexts
		/// </summary>
		CROSS_CONTEXT
	}
}
