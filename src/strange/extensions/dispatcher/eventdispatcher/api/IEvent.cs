using System;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// The IEvent interface should be imported on all events sent through the extended event system.
	/// </summary>
	public interface IEvent 
	{
		/// <summary>
		/// Property representing the event's key, as originally dispatched.
		/// </summary>
		Object type
		{get;set;}
	
		/// <summary>
		/// Property representing the dispatcher as originally set.
		/// </summary>
		IEventDispatcher target 
		{get;set;}

		/// <summary>
		/// Property to hold optional data.
		/// </summary>
		Object data
		{get;set;}
	}
}
