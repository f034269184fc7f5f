namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// This is a delegate type for use with AddListeners designed to have an empty response handler.
	/// </summary>
	public delegate void EmptyCallback();
		
	/// <summary>
	/// This is the delegate type for use whereever an event of type IEvent is expected.
	/// </summary>
	public delegate void EventCallback (IEvent payload);
}
