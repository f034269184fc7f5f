/*
 * Joins an injection binder and an instance provider, and adds a second binder held in
 * CrossContextBinder.
 */
using strange.framework.api;
using strange.extensions.injector.api;

namespace strange.extensions.injector.api
{
	public interface ICrossContextInjectionBinder : IInjectionBinder, IInstanceProvider
	{
		IInjectionBinder CrossContextBinder {get;set;}
	}
}
