namespace strange.extensions.dispatcher.api
{
	/// <summary>
	/// Very low-level interface. Useful for routing events which can be delivered in a generalized way.
	/// 
	/// Most end users will not use this class.
	/// </summary>
	public interface IDispatcher
	{
		/// <summary>
		/// Dispatch the event of the registered type
		/// </summary>
		/// <param name="eventType">Event type.</param>
		void Dispatch(object eventType);

		/// <summary>
		/// Dispatch the event of the registered type with a data payload
		/// </summary>
		/// <param name="eventType">Event type.</param>
		/// <param name="data">Data carried by the event.</param>
		void Dispatch(object eventType, object data);
	}
}
