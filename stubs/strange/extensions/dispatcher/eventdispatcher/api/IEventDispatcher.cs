// Stand-in for StrangeIoC: IEventDispatcher, only named by IEvent (the game uses signals, not events).
namespace strange.extensions.dispatcher.eventdispatcher.api
{
	public interface IEventDispatcher
	{
	}
}
