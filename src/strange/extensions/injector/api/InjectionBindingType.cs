namespace strange.extensions.injector.api
{
	/// <summary>
	/// DEFAULT creates an instance for each request, SINGLETON creates one and reuses it, and VALUE
	/// returns the instance it was given.
	/// </summary>
	public enum InjectionBindingType
	{
		/// <summary>
		/// An instance is created and disposed of according to the rigors of the Garbage Collector.
		/// 
		/// The Class mapping must correspond to one of the constructor parameters in the injection point.
		/// </summary>
		DEFAULT,

		/// <summary>
		/// An instance is created upon first request for it, and then persisted. There is only ever one instance.
		/// </summary>
		SINGLETON,
		
		/// <summary>
		/// A fully-formed instance is mapped.
		/// 
		/// Allows strict partitioning of dependencies and improved testability, since all dependencies are passed into the Context.
		/// </summary>
		VALUE
	}
}
