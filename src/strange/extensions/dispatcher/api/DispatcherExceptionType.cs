using System;

namespace strange.extensions.dispatcher.api
{
	/// <summary>
	/// Error codes for failures while building or calling event handlers.
	/// </summary>
	public enum DispatcherExceptionType
	{
		/// <summary>
		/// Exception thrown when no function object could be created from a Type and a Delegate
		/// </summary>
		NULL_FACTORY,

		/// <summary>
		/// Exception thrown when an event handler returns the wrong type
		/// </summary>
		ILLEGAL_CALLBACK_HANDLER
	}
}
