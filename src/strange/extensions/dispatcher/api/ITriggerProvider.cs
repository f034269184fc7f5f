/*
 * Lets triggerable targets be added and removed, and reports how many targets are currently held.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerProvider
	{
		void AddTriggerable(ITriggerable target);
		void RemoveTriggerable(ITriggerable target);
		int Triggerables { get;}
	}
}
