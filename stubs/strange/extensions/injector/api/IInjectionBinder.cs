// Stand-in for StrangeIoC: the injection binder and binding interfaces.
using strange.framework.api;

namespace strange.extensions.injector.api
{
	/// <summary>Binds types (and names) to what is injected for them.</summary>
	public interface IInjectionBinder : IInstanceProvider
	{
		/// <summary>Binds T (replacing this binder's own binding of T); To/ToSingleton/ToValue/ToName/CrossContext refine it.</summary>
		IInjectionBinding Bind<T>();

		/// <summary>Removes the unnamed binding of T: this binder's own one, else the shared one.</summary>
		void Unbind<T>();
	}

	/// <summary>One binding, refined in a chain.</summary>
	public interface IInjectionBinding
	{
		/// <summary>Instances are made of T (by default, of the bound type itself).</summary>
		IInjectionBinding To<T>();

		/// <summary>One instance, made when first asked for, then kept.</summary>
		IInjectionBinding ToSingleton();

		/// <summary>This very object is given.</summary>
		IInjectionBinding ToValue(object o);

		/// <summary>The binding is met only by [Inject(name)].</summary>
		IInjectionBinding ToName(object name);

		/// <summary>The binding moves to the binder shared by every context.</summary>
		IInjectionBinding CrossContext();
	}
}
