/*
 * Passes data to a target by generic type or by key, and each Trigger call returns a bool.
 */
namespace strange.extensions.dispatcher.api
{
	public interface ITriggerable
	{
		bool Trigger<T>(object data);
		bool Trigger(object key, object data);
	}
}
