namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// Utility container for event listeners and their type.
	/// </summary>
	public enum EventCallbackType
	{
		/// <summary>
		/// Unused method parameter type.
		/// </summary>
		NO_ARGUMENTS,

		/// <summary>
		/// The single IEvent argument type.
		/// </summary>
		ONE_ARGUMENT,

		/// <summary>
		/// Event callback not found
		/// </summary>
		NOT_FOUND
	}
}
