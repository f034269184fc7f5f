using System;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// Values are explicit and not in listed order; EVENT_KEY_NULL is zero, so it is the enum's
	/// default value.
	/// </summary>
	public enum EventDispatcherExceptionType
	{
		/// <summary>
		/// Exception thrown when type of event being dispatched doesn't match mapping type
		/// </summary>
		EVENT_TYPE_MISMATCH = 1,

		/// <summary>
		/// Exception thrown when an EventDispatcher is called without an event name
		/// </summary>
		EVENT_KEY_NULL = 0,

		/// <summary>
		/// Exception thrown when a listener throws an unhandled exception.
		/// 
		/// Wraps and passes through the underlying exception
		/// </summary>
		TARGET_INVOCATION = 2
	}
}
