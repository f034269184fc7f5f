/*
 * Produces an object for an injection binding, either with no arguments or with an array of
 * arguments.
 */
namespace strange.extensions.injector.api
{
	public interface IInjectorFactory
	{
		object Get(IInjectionBinding binding);
		object Get(IInjectionBinding binding, object[] args);
	}
}
