// Stand-in for StrangeIoC: the [Inject] and [PostConstruct] attributes (global namespace, as the game uses them).
using System;

/// <summary>Marks a public property to be set by the injection binder; with a name, only a binding made with ToName(name) meets it.</summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
	internal readonly object name;

	public Inject()
	{
	}

	public Inject(object n)
	{
		name = n;
	}
}

/// <summary>Marks a public method called once the instance's injections are set.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstruct : Attribute
{
}
