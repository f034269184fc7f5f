// Stand-in for StrangeIoC: the [Implements] attribute read by ImplicitBinder.ScanForAnnotatedClasses (global namespace).
using System;
using strange.extensions.injector.api;

/// <summary>Binds the given interface to the marked class as a singleton, shared by every context when CROSS_CONTEXT.</summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class Implements : Attribute
{
	internal readonly Type DefaultInterface;
	internal readonly InjectionBindingScope Scope;

	public Implements(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT)
	{
		DefaultInterface = t;
		Scope = scope;
	}
}
